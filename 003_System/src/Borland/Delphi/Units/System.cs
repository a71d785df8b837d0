/*
 * Holds shared runtime state for the Borland.Delphi.System unit. The static constructor sets
 * default field values and then calls Initialize, which creates the critical-section object, picks
 * the default encoding and records the current thread. Resource managers and metaclasses are
 * cached in Hashtables updated by copy and swap: the new entry goes into a clone, then the field
 * is replaced. GetClassMeta resolves a metaclass from the type itself, from a nested "@Meta" type,
 * or by deriving one from the base type's metaclass, with a plain TMetaClass as the fallback.
 * CompareStrings gives an ordinal order in which null counts as empty.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Collections;
using System.Threading;
using System.Text;
using System.Runtime.InteropServices;

namespace Borland.Delphi.Units {
  public sealed class System {
    public static Encoding AnsiEncoding;

    /// <summary>
    /// Row 0 is a common year and row 1 a leap year, indexed by month minus one; for example,
    /// MonthDays[1][1] is 29.
    /// </summary>
    public static readonly ushort[][] MonthDays = new ushort[][] {
      new ushort[] { 
            31, 28, 31, 30, 31, 30, 
            31, 31, 30, 31, 30, 31
        }, 
      new ushort[] { 
            31, 29, 31, 30, 31, 30, 
            31, 31, 30, 31, 30, 31
        }
    };
    public static int RandSeed;
    public static object SystemCriticalSection;
    public static object SystemObject;
    public static TVCLFreeNotify VCLFreeNotify;
    public static TVCLGetClassName VCLGetClassName;
    public static bool TraditionalClassNames;
    public static IProxySystemSupport ProxySystemSupport;
    internal static Hashtable ResourceManagers;
    internal static Thread LMainThread;
    internal static int LastRandSeed;
    internal static Hashtable MetaTypeMap;
    internal static Hashtable MethodMaps;
    internal static _FinalizeHandler OnProcessExit;

    /// <summary>
    /// Field defaults are set before Initialize, so Initialize runs with RandSeed at 0 and
    /// LastRandSeed at -1.
    /// </summary>
    static System() {
      RandSeed = 0;
      TraditionalClassNames = false;
      ProxySystemSupport = null;
      LastRandSeed = -1;
      Initialize();
    }

    /// <summary>
    /// Keeps one ResourceManager per assembly of AType, reading the "_ResourceStrings" base name;
    /// the cache table is created on first use.
    /// </summary>
    public static string LoadResourceString(Type AType, string ID) {
      Hashtable htable;
      if (ResourceManagers == null) {
        ResourceManagers = new Hashtable();
      }
      ResourceManager resourceManager;
      Assembly asm = AType.Assembly;
      resourceManager = ResourceManagers[asm] as ResourceManager;
      if (resourceManager == null) {
        resourceManager = new ResourceManager("_ResourceStrings", asm);
        // The addition goes into a copy and the field is swapped afterwards, so a reader holding
        // the old table never sees it change; Hashtable.Add throws on a duplicate key, so the
        // check keeps an existing entry.
        htable = ResourceManagers.Clone() as Hashtable;
        if (!htable.Contains(asm)) {
          htable.Add(asm, resourceManager);
        }
        ResourceManagers = htable;
      }
      return resourceManager.GetString(ID);
    }

    internal static void InitMetaTypeMap() {
      if (MetaTypeMap == null) {
        MetaTypeMap = new Hashtable();
      }
    }

    /// <summary>
    /// Needs MetaTypeMap already created by InitMetaTypeMap. It uses the same clone and swap as the
    /// resource cache, and the first entry stored for a handle wins.
    /// </summary>
    internal static void AddtoMetaTypeMap(RuntimeTypeHandle ATypeHandle, Object AClass) {
      Hashtable htable;

      htable = MetaTypeMap.Clone() as Hashtable;
      if (!htable.Contains(ATypeHandle)) {
        htable.Add(ATypeHandle, AClass);
      }
      MetaTypeMap = htable;
    }

    public static Borland.Delphi.TMetaClass GetClassMeta(RuntimeTypeHandle ATypeHandle) {
      InitMetaTypeMap();
      Type metaType;
      Borland.Delphi.TMetaClass metaRecord = MetaTypeMap[ATypeHandle] as Borland.Delphi.TMetaClass;
      if (metaRecord == null) {
        global::System.Type type;

        type = Type.GetTypeFromHandle(ATypeHandle);

        metaType = type;
        // A type that is itself a metaclass is used directly; otherwise the lookup is for a public
        // or non-public nested type named "@Meta" plus the type's name.
        if (!metaType.IsSubclassOf(typeof(Borland.Delphi.TMetaClass))) {
          metaType = metaType.GetNestedType(String.Concat("@Meta", metaType.Name), BindingFlags.Public | BindingFlags.NonPublic);
        }
        if (metaType != null) {
          metaRecord = metaType.GetField("@Instance").GetValue(null) as Borland.Delphi.TMetaClass;
        }
        else {
          // No metaclass type was found, so one is derived from the base type. The recursion
          // climbs until it reaches an ancestor with a metaclass, or Object, whose null BaseType
          // leads to the plain fallback. For example, if B derives from A and only A has a
          // metaclass, A's metaclass type is constructed again and retargeted to B's handle.
          metaType = type.BaseType;
          if (metaType != null) {
            Borland.Delphi.TMetaClass superClassMeta;
            superClassMeta = System.GetClassMeta(metaType.TypeHandle);
            metaType = superClassMeta.GetType();
            if (metaType.IsSubclassOf(typeof(Borland.Delphi.TMetaClass))) {
              Type[] paramsTypes = new Type[0];

              ConstructorInfo constr;
              constr = metaType.GetConstructor(paramsTypes);
              if (constr != null) {
                metaRecord = constr.Invoke(null) as Borland.Delphi.TMetaClass;
                metaRecord.SetInstanceType(ATypeHandle);
              }
            }
          }
          // Also reached when the inherited metaclass has no parameterless constructor.
          if (metaRecord == null) {
            metaRecord = new Borland.Delphi.TMetaClass(ATypeHandle);
          }

        }
        // Cached so that later calls for this handle skip the reflection.
        AddtoMetaTypeMap(ATypeHandle, metaRecord);
      }
      return metaRecord;
    }
    /// <summary>
    /// Null gives null, and a metaclass object is returned as itself; any other object is looked up
    /// by its runtime type.
    /// </summary>
    public static Borland.Delphi.TMetaClass GetObjectClassMeta(object Obj) {
      Borland.Delphi.TMetaClass result;
      if (Obj == null) {
        result = null;
      }
      else {
        if (Obj is Borland.Delphi.TMetaClass) {
          result = (Obj as Borland.Delphi.TMetaClass);
        }
        else {
          result = GetClassMeta(Obj.GetType().TypeHandle);
        }
      }
      return result;
    }

    /// <summary>
    /// Reads the first field from GetFields, which lists public fields only, and unboxes it as int,
    /// so that field must hold an int.
    /// </summary>
    internal static int GetMessageID(Object Obj) {
      global::System.Reflection.FieldInfo field;
      field = Obj.GetType().GetFields()[0];
      return (int)field.GetValue(Obj);
    }

    public static int StringLength([In()] String Dest) {
      int result = 0;
      if (Dest != null) {
        result = Dest.Length;
      }
      return result;
    }

    /// <summary>
    /// Ordinal comparison by char code that returns -1, 0 or 1. For "abc" and "abd", the strings
    /// differ at position 3 and 'c' &lt; 'd', so the result is -1. For "ab" and "abc", the loop
    /// stops at position 3 with only R left, so the result is -1. Null and "" compare equal.
    /// </summary>
    public static int CompareStrings([global::System.Runtime.InteropServices.In] string L, [global::System.Runtime.InteropServices.In] string R) {
      int pos;
      char LChr;
      char RChr;
      int LLen = StringLength(L);
      int result;
      int RLen = StringLength(R);
      pos = 1;
      // pos is the 1-based position scanned.
      while (pos <= LLen && pos <= RLen) {
        LChr = L[pos - 1];
        RChr = R[pos - 1];
        if (LChr != RChr) {
          if (LChr < RChr) {
            return -1;
          }
          return 1;
        }
        pos++;
      }
      // After the loop, pos is one past the shared prefix, and whichever string still has
      // characters sorts after the other.
      if (pos <= LLen) {
        result = 1;
      }
      else {
        if (pos <= RLen) {
          result = -1;
        }
        else {
          result = 0;
        }
      }
      return result;
    }
    public static void Initialize() {
      SystemCriticalSection = new RootObject();
      AnsiEncoding = Encoding.Default;
      LMainThread = global::System.Threading.Thread.CurrentThread;
    }

    private class TypeReferences {
      private object TObject;
      private Attribute TCustomAttribute;
      private Exception Exception;
      private Borland.Delphi.TClassHelperBase TClassHelperBase;
      private MessageMethodAttribute MessageMethodAttribute;
      private RuntimeRequiredAttribute RuntimeRequiredAttribute;
      private TUnitNameAttribute TUnitNameAttribute;
      private TMethodAttribute TMethodAttribute;
      private TClassHelperAttribute TClassHelperAttribute;
      private IFreeNotify IFreeNotify;
      private MemberInfo TMethodCode;
      private Borland.Delphi.TObjectHelper TObjectHelper;
      private TResourceKeyStringAttribute TResourceKeyStringAttribute;
      private object TInterfacedObject;
      private TAliasTypeBase TAliasTypeBase;
      private TAliasTypeAttribute TAliasTypeAttribute;
      private ushort[] TDayTable;
      private TVCLFreeNotify TVCLFreeNotify;
      private TVCLGetClassName TVCLGetClassName;
      private IProxySystemSupport IProxySystemSupport;
      private Borland.Delphi.TArrayHelper TArrayHelper;
      private Borland.Delphi.TRuntimeHelpersHelper TRuntimeHelpersHelper;
    }
  }
}
