/*
 * Builds, for a given class type, a table that maps message IDs to that type's methods marked with
 * MessageMethodAttribute, plus an optional DefaultHandler method. The MessageTable constructor
 * does all the reflection work once; afterwards the table is only read, through the indexer and
 * Default. MessageTable and RootObject carry the same set of object-style members, and each of
 * those members forwards to TObjectHelper. Each class pairs with a nested metaclass that keeps a
 * static Instance and creates new objects. Their static constructors run other class constructors
 * before first use.
 */
namespace Borland.Delphi {
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;

/////////////////////////////////////////////////

internal class MessageTable {

    /// <summary>
    /// Message ID to MethodInfo; written only by the constructor.
    /// </summary>
    internal System.Collections.Hashtable FMethods;
    /// <summary>
    /// Public DefaultHandler of the scanned type, or null when it is absent or does not take
    /// exactly one parameter.
    /// </summary>
    internal System.Reflection.MethodInfo FDefault;


    // Array of methods of designated type stored in a Hashtable
    internal System.Reflection.MethodInfo GetItems(int Index) {
        // A Hashtable indexer yields null for a missing key, so an unregistered ID returns null
        // instead of throwing.
        return (System.Reflection.MethodInfo) FMethods[Index];
    }
    public MessageTable(System.Type ClassType) {

        this.FMethods = new System.Collections.Hashtable();
        System.Reflection.MethodInfo Method;
        int i, Attr_Count;

        // DeclaredOnly limits the scan to methods declared on ClassType itself, so attributed
        // methods that exist only in base classes are left out. Both public and non-public
        // instance methods are scanned.
        System.Reflection.MethodInfo[] Methods = ClassType.GetMethods(System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
        // _Count holds the last index, so a null or empty array gives -1 and the body never runs.
        for (int _Index = 0, _Count = (Methods!=null ? Methods.Length : 0)-1; _Index <= _Count; _Index++) {
        	Method = Methods[_Index];
            // Iterate through methods of designated type
            Object[] Attributes = Method.GetCustomAttributes(typeof(MessageMethodAttribute), false);
            if ((Attributes!=null ? Attributes.Length : 0) > 0) {

                // Make sure to allow only methods with one parameter
                System.Reflection.ParameterInfo[] Parameters = Method.GetParameters();
                // Attributed methods with zero parameters or more than one are skipped without
                // error.
                if ((Parameters!=null ? Parameters.Length : 0) == 1) {

                        Object Attribute;
                        // A method carrying several attributes is stored under each of their IDs.
                        // If two methods share an ID, the later assignment replaces the earlier.
                        // GetMethods returns methods in no guaranteed order, so which method wins
                        // that conflict is not fixed.
                        for (i = 0, Attr_Count=(Attributes!=null ? Attributes.Length : 0)-1; i <= Attr_Count; i++) {
                            Attribute = Attributes[i];
                            // Save MessageMethodAttribute.ID in Hashtable (ID used as index)
                            FMethods[((MessageMethodAttribute)Attribute).ID] = Method;
                        }
                }
            }
        }

        // Only a public instance method declared on ClassType and named DefaultHandler is found.
        // GetMethod throws AmbiguousMatchException if overloads of that name match.
        FDefault = ClassType.GetMethod("DefaultHandler", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
        if (FDefault != null) {
                System.Reflection.ParameterInfo[] Parameters = FDefault.GetParameters();
                if ((Parameters!=null ? Parameters.Length : 0) != 1) {
                        FDefault = null;
                }
        }
    }
    /// <summary>
    /// Other .NET languages see this indexer as Items. For example, table[5] returns the method
    /// whose attribute ID was 5, or null.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Items")]
    public System.Reflection.MethodInfo this[int Index] {
        get {
            return GetItems(Index);
        }
    }
    public System.Reflection.MethodInfo Default {
        get {
            return FDefault;
        }
    }
    /// <summary>
    /// This and the members below pass the call to TObjectHelper. The static ones take the
    /// metaclass as Self in place of an instance.
    /// </summary>
    public void Free() {
        TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(TMetaClass))]
    public TMetaClass ClassType() {
        return TObjectHelper.ClassType(this);
    }
    [TMethod(4u)]
    public static String ClassName(MessageTable.MessageTableClass Self) {
        return TObjectHelper.ClassName(Self);
    }
    [TMethod(4u)]
    public static Boolean ClassNameIs(MessageTable.MessageTableClass Self, [In] String Name) {
        return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethod(4u)]
    [return: TAliasType(typeof(TMetaClass))]
    public static TMetaClass ClassParent(MessageTable.MessageTableClass Self) {
        return TObjectHelper.ClassParent(Self);
    }
    [TMethod(4u)]
    public static Type ClassInfo(MessageTable.MessageTableClass Self) {
        return TObjectHelper.ClassInfo(Self);
    }
    [TMethod(4u)]
    public static Boolean InheritsFrom(MessageTable.MessageTableClass Self, TMetaClass AClass) {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(MessageTable.MessageTableClass Self, [In] String AName) {
        return TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethod(4u)]
    public static String MethodName(MessageTable.MessageTableClass Self, System.Reflection.MemberInfo ACode) {
        return TObjectHelper.MethodName(Self, ACode);
    }

    public Object FieldAddress([In] String AName) {
        return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref System.Object Message) {
        TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Calls RunClassConstructor on the System unit's type handle before any member of MessageTable
    /// is first used.
    /// </summary>
    static MessageTable()
    {
        TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    }

    [CLSCompliant(false), ComVisible(false)]
    public class MessageTableClass : TMetaClass {

        /// <summary>
        /// Shared metaclass object, assigned by the static constructor below.
        /// </summary>
        public static MessageTable.MessageTableClass Instance;

        public MessageTableClass() {
            FInstanceTypeHandle = typeof(MessageTable).TypeHandle;
        }

        static MessageTableClass()
        {
            // Instance is set before MessageTable's class constructor is triggered, so it already
            // exists while that constructor runs.
            Instance = new MessageTableClass();
            TRuntimeHelpersHelper.RunClassConstructor(typeof(MessageTable).TypeHandle);
        }

        public virtual System.Object CreateInstance(System.Type ClassType) {
        // Every call scans the given type again and returns a new table; nothing is cached here.
        return new MessageTable(ClassType);
        }
    }
}

/////////////////////////////////////////////////

public class RootObject {

    public RootObject() {
    }
    /// <summary>
    /// Forwards to TObjectHelper, as the members below do, in the same pattern as MessageTable.
    /// </summary>
    public void Free() {
        TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(TMetaClass))]
    public TMetaClass ClassType() {
        return TObjectHelper.ClassType(this);
    }
    [TMethod(4u)]
    public static String ClassName(RootObject.RootObjectClass Self) {
        return TObjectHelper.ClassName(Self);
    }
    [TMethod(4u)]
    public static Boolean ClassNameIs(RootObject.RootObjectClass Self, [In] String Name) {
        return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethod(4u)]
    [return: TAliasType(typeof(TMetaClass))]
    public static TMetaClass ClassParent(RootObject.RootObjectClass Self) {
        return TObjectHelper.ClassParent(Self);
    }
    [TMethod(4u)]
    public static Type ClassInfo(RootObject.RootObjectClass Self) {
        return TObjectHelper.ClassInfo(Self);
    }
    [TMethod(4u)]
    public static Boolean InheritsFrom(RootObject.RootObjectClass Self, TMetaClass AClass) {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(RootObject.RootObjectClass Self, [In] String AName) {
        return TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethod(4u)]
    public static String MethodName(RootObject.RootObjectClass Self, System.Reflection.MemberInfo ACode) {
        return TObjectHelper.MethodName(Self, ACode);
    }

    public Object FieldAddress([In] String AName) {
        return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref System.Object Message) {
        TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Same class-constructor call as MessageTable makes, run before RootObject is first used.
    /// </summary>
    static RootObject()
    {
        TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    }

    [CLSCompliant(false), ComVisible(false)]
    public class RootObjectClass : TMetaClass {

        public static RootObject.RootObjectClass Instance;

        public RootObjectClass() {
            FInstanceTypeHandle = typeof(RootObject).TypeHandle;
        }

        static RootObjectClass()
        {
            // Creates the singleton first, then triggers RootObject's class constructor.
            Instance = new RootObjectClass();
            TRuntimeHelpersHelper.RunClassConstructor(typeof(RootObject).TypeHandle);
        }

        /// <summary>
        /// Unlike MessageTableClass.CreateInstance, this takes no type and always builds a plain
        /// RootObject.
        /// </summary>
        public virtual System.Object CreateInstance() {
        return new RootObject();
        }
    }
}

}
