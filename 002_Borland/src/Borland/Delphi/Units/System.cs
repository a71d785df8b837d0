/*
 * Provides static runtime support for a Delphi-style object model on .NET. The static constructor
 * records a root background object, an ANSI encoding and the main thread. Lookups cache one
 * resource manager per assembly and one metaclass object per type handle. GetMetaClass looks for a
 * nested "@Meta" type's "@Instance" singleton, otherwise recurses up the base-type chain and
 * builds a fresh instance of the parent's metaclass type, falling back to a plain TMetaClass. Both
 * caches are updated by cloning the table, adding to the clone and swapping the reference. The
 * string helpers treat null as an empty string.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using Borland.Delphi;

namespace Borland.Delphi.Units
{
    public sealed class System
    {
        public static global::System.Text.Encoding AnsiEncoding;
        /// <summary>
        /// Row 0 holds common-year month lengths and row 1 leap-year lengths, differing only in
        /// February (28 versus 29); months are indexed 0 to 11.
        /// </summary>
        public static readonly ushort[][] MonthDays = new ushort[2][]
        {
            new ushort[12] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 }, 
            new ushort[12] { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 }
        };
        public static int RandSeed = 0;
        public static object Background;
        public static object Reserved;
        public static TVCLFreeNotify VCLFreeNotify;
        public static TVCLGetClassName VCLGetClassName;
        public static bool TraditionalClassNames = false;
        public static IProxySystemSupport ProxySystemSupport = null;
        public static Exception VCLDispatchException;
        internal static Hashtable ResourceManagers;
        internal static global::System.Threading.Thread LMainThread;
        internal static int LastRandSeed = -1;
        internal static Hashtable MetaTypeMap;
        internal static Hashtable MethodMaps;
        internal static _FinalizeHandler OnProcessExit;

        /// <summary>
        /// Runs InitializeRuntime before any static member of this class is first used.
        /// </summary>
        static System()
        {
            InitializeRuntime();
        }

        public static string GetResourceString(Type AType, string ID)
        {
            if (ResourceManagers == null)
                ResourceManagers = new Hashtable();

            ResourceManager resourceManager;
            Assembly assembly = AType.Assembly;
            resourceManager = ResourceManagers[assembly] as ResourceManager;

            if (resourceManager == null)
            {
                // Each assembly's strings come from its "_ResourceStrings" resource, so types in
                // the same assembly share one manager.
                resourceManager = new ResourceManager("_ResourceStrings", assembly);

                // Copy-on-write: a reader still holding the old table never sees a half-finished
                // insert. If the clone already has this assembly, the stored manager is kept, but
                // this call still answers from the manager it just created.
                Hashtable RMs = ResourceManagers.Clone() as Hashtable;

                if (!RMs.Contains(assembly))
                    RMs.Add(assembly, resourceManager);

                ResourceManagers = RMs;
            }

            // ResourceManager.GetString returns null when the ID is not present.
            return resourceManager.GetString(ID);
        }

        internal static void InitMetaTypeMap()
        {
            if (MetaTypeMap == null)
                MetaTypeMap = new Hashtable();
        }

        internal static void AddtoMetaTypeMap(RuntimeTypeHandle ATypeHandle, Object AClass)
        {
            // MetaTypeMap must already exist, so InitMetaTypeMap has to run first, as GetMetaClass
            // does. A handle that is already present keeps its first metaclass.
            Hashtable map = MetaTypeMap.Clone() as Hashtable;

            if (!map.Contains(ATypeHandle))
                map.Add(ATypeHandle, AClass);

            MetaTypeMap = map;
        }

        public static TMetaClass GetMetaClass(RuntimeTypeHandle ATypeHandle)
        {
            InitMetaTypeMap();
            Type type;
            // A cache hit returns at once, so each type's metaclass is resolved only once unless
            // two callers race past this check.
            TMetaClass TheObject = MetaTypeMap[ATypeHandle] as TMetaClass;

            if (TheObject == null)
            {
                Type nextType = Type.GetTypeFromHandle(ATypeHandle);
                type = nextType;
                // A type that is itself a TMetaClass subclass is used as is. Otherwise a nested
                // type is looked up by name, e.g. Foo gives "@MetaFoo", and a miss leaves type
                // null.
                if (!type.IsSubclassOf(typeof(TMetaClass)))
                    type = type.GetNestedType("@Meta" + type.Name, BindingFlags.NonPublic | BindingFlags.Public);

                // A found meta type is expected to declare a static "@Instance" field that holds
                // its singleton.
                if (type != null)
                {
                    // A nested meta type was found, so grab it's singleton instance
                    TheObject = type.GetField("@Instance").GetValue(null) as TMetaClass;
                }
                else
                {
                    // Keep looking up the parents in the nested type looking for meta types.
                    type = nextType.BaseType;

                    // Recursion ends at a type with no base type. Every ancestor visited is also
                    // cached by its own call.
                    if (type != null)
                    {
                        TMetaClass AParentType = GetMetaClass(type.TypeHandle);
                        type = AParentType.GetType();

                        // Get the parent class first
                        if (type.IsSubclassOf(typeof(TMetaClass)))
                        {
                            // Example: for B : A, where only A has "@MetaA", the parent lookup
                            // yields an @MetaA object. A new @MetaA is then built through its
                            // parameterless constructor, and SetInstanceType binds it to B. B gets
                            // its own instance of the parent's metaclass class.
                            Type[] param = new Type[0];

                            ConstructorInfo ci;
                            ci = type.GetConstructor(param);
                            if (ci != null)
                            {
                                TheObject = ci.Invoke(null) as TMetaClass;
                                TheObject.SetInstanceType(ATypeHandle);
                            }
                        }
                    }
                    // Reached when no ancestor metaclass type has a parameterless constructor, or
                    // when there is no base type.
                    if (TheObject == null)
                    {
                        TheObject = new TMetaClass(ATypeHandle);
                    }
                }
                AddtoMetaTypeMap(ATypeHandle, TheObject);
            }

            return TheObject;
        }

        /// <summary>
        /// Null maps to null, and a metaclass passed in is returned as its own metaclass rather
        /// than the metaclass of its class.
        /// </summary>
        public static TMetaClass GetMetaFromObject(Object Obj)
        {
            TMetaClass TheObject;
            if (Obj == null)
                TheObject = null;
            else
                if (Obj is TMetaClass)
                TheObject = Obj as TMetaClass;
            else
                TheObject = GetMetaClass(Obj.GetType().TypeHandle);

            return TheObject;

        }

        /// <summary>
        /// Takes the value of the first public field, which must hold a boxed int or the cast
        /// throws.
        /// </summary>
        internal static int GetMessageID(Object Obj)
        {
            FieldInfo fi = Obj.GetType().GetFields()[0];
            return (int)fi.GetValue(Obj);
        }

        /// <summary>
        /// Null counts as length 0, which lets CompareStrings treat null like an empty string.
        /// </summary>
        public static int GetStringLength([In] string Dest)
        {
            int i = 0;

            if (Dest != null)
                i = Dest.Length;

            return i;
        }


        /// <summary>
        /// Compares ordinally by UTF-16 code unit using Delphi-style 1-based positions and returns
        /// only -1, 0 or 1. Example: "ab" against "abc" leaves the loop with l = 3. Then 3 &lt;= 2
        /// fails and 3 &lt;= 3 holds, so the result is -1, the shorter prefix sorting first. Null
        /// and "" compare equal.
        /// </summary>
        public static int CompareStrings([In] string L, [In] string R)
        {
            int l;
            char lc, rc;
            int lLen = GetStringLength(L);
            int result;
            int rLen = GetStringLength(R);

            l = 1;

            while (l <= lLen && l <= rLen)
            {
                lc = L[l - 1];
                rc = (R[l - 1]);
                if (lc != rc)
                {
                    if (lc < rc)
                        return -1;
                    return 1;
                }

                l++;
            }

            if (l <= lLen)
                result = 1;
            else if (l <= rLen)
                result = -1;
            else
                result = 0;

            return result;
        }


        /// <summary>
        /// Being public, calling this again replaces Background with a new root object and records
        /// the calling thread as the main thread.
        /// </summary>
        public static void InitializeRuntime()
        {
            Background = new RootObject();

            AnsiEncoding = global::System.Text.Encoding.Default;

            LMainThread = Thread.CurrentThread;
        }

        #region Nested type: TypeReferences

        private static class TypeReferences
        {
            private static Object TObject;

            private static Attribute TCustomAttribute;

            private static Exception Exception;

            private static TClassHelperBase TClassHelperBase;

            private static MessageMethodAttribute MessageMethodAttribute;

            private static RuntimeRequiredAttribute RuntimeRequiredAttribute;

            private static TUnitNameAttribute TUnitNameAttribute;

            private static TMethodAttribute TMethodAttribute;

            private static TClassHelperAttribute TClassHelperAttribute;

            private static IFreeNotify IFreeNotify;

            private static MemberInfo TMethodCode;

            private static TObjectHelper TObjectHelper;

            private static TResourceKeyStringAttribute TResourceKeyStringAttribute;

            private static Object TInterfacedObject;

            private static TAliasTypeBase TAliasTypeBase;

            private static TAliasTypeAttribute TAliasTypeAttribute;

            private static ushort[] TDayTable;

            private static TVCLFreeNotify TVCLFreeNotify;

            private static TVCLGetClassName TVCLGetClassName;

            private static IProxySystemSupport IProxySystemSupport;

            private static TArrayHelper TArrayHelper;

            private static TRuntimeHelpersHelper TRuntimeHelpersHelper;
        }

        #endregion
    }
}
