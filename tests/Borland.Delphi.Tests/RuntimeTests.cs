/*
 * These xUnit tests cover the Delphi runtime helpers: how metaclasses are looked up and follow the
 * class tree, class names with and without the traditional-name hook, Free's order of calls,
 * message dispatch by ID, method and field lookup, ordinal string comparison, and a few WinForms
 * and array helpers. A test that sets a global hook puts it back to null or false in a finally
 * block, so later tests see the defaults whether it passed or failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Borland.Delphi;
using Xunit;
using RuntimeUnit = Borland.Delphi.Units.System;

// The tests set the runtime's global hooks, so they run one at a time.
public class RuntimeTests
{
    /// <summary>
    /// A two-level tree, used to check parent lookup and inheritance both ways.
    /// </summary>
    public class Base { }
    public class Derived : Base { }

    /// <summary>
    /// Dispatch picks a handler by ID, and the handler writes Result so the test can see which one
    /// ran.
    /// </summary>
    public struct Message
    {
        public int ID;
        public string Result;
    }

    public class Handler
    {
        public string Log = "";

        /// <summary>
        /// The handler takes the message by ref, so its write to Result comes back to the caller.
        /// </summary>
        [MessageMethod(1)]
        void One(ref Message Msg) { Msg.Result = "one"; }

        /// <summary>
        /// This handler throws, to test how dispatch reports a handler's own exception.
        /// </summary>
        [MessageMethod(2)]
        void Two(Message Msg) { throw new InvalidOperationException("two"); }

        /// <summary>
        /// Receives any message whose ID has no MessageMethod in the class tree.
        /// </summary>
        public void DefaultHandler(object Msg) { Log += "default"; }
    }

    /// <summary>
    /// It declares nothing, so every lookup on it has to climb to Handler.
    /// </summary>
    public class DerivedHandler : Handler { }

    /// <summary>
    /// Both calls write into a list that the test shares, so their order can be asserted.
    /// </summary>
    class Freeable : IDisposable, IFreeNotify
    {
        public List<string> Log;
        public void BeforeFree() { Log.Add("BeforeFree"); }
        public void Dispose() { Log.Add("Dispose"); }
    }

    /// <summary>
    /// Returns false while Answer is null, so the runtime falls back to its own lookup.
    /// </summary>
    class Proxy : IProxySystemSupport
    {
        public MemberInfo Answer;
        public bool GetMethodAddress(TMetaClass AClass, string AName, out MemberInfo ACode)
        {
            ACode = Answer;
            return Answer != null;
        }
    }

    static class Flag { public static bool Ran; }

    class Initialised
    {
        /// <summary>
        /// Nothing else in these tests uses Initialised, so Flag.Ran turns true only if
        /// RunClassConstructor ran this.
        /// </summary>
        static Initialised() { Flag.Ran = true; }
    }

    static TMetaClass Meta(Type type)
    {
        return RuntimeUnit.GetMetaClass(type.TypeHandle);
    }

    /// <summary>
    /// The message is boxed into an object for the ref call, and the box that comes back holds
    /// whatever the handler wrote.
    /// </summary>
    static object Dispatch(object target, int id)
    {
        object msg = new Message { ID = id };
        TObjectHelper.Dispatch(target, ref msg);
        return msg;
    }

    [Fact]
    public void ClassNamesFollowTraditionalNamesAndTheHook()
    {
        // Without traditional names ClassName is the type's own name, and ClassNameIs ignores case
        // ("derived" matches Derived).
        Assert.Equal("Object", TObjectHelper.ClassName(Meta(typeof(object))));
        Assert.Equal("TAliasTypeBase", TAliasTypeBase.ClassName(TAliasTypeBase.Meta.Instance));
        Assert.True(TObjectHelper.ClassNameIs(Meta(typeof(Derived)), "derived"));
        // The hook adds "!", so each result shows whether it was asked.
        RuntimeUnit.VCLGetClassName = (type, name) => name + "!";
        try
        {
            // Without traditional names the hook is not asked.
            Assert.Equal("Guid", TObjectHelper.ClassName(Meta(typeof(Guid))));
            RuntimeUnit.TraditionalClassNames = true;
            // With traditional names, object becomes TObject, Guid becomes TGUID and TMetaClass
            // becomes TClass, and the hook then adds its mark to each.
            Assert.Equal("TObject!", TObjectHelper.ClassName(Meta(typeof(object))));
            Assert.Equal("TGUID!", TObjectHelper.ClassName(Meta(typeof(Guid))));
            Assert.Equal("TClass!", TObjectHelper.ClassName(Meta(typeof(TMetaClass))));
            Assert.True(TObjectHelper.ClassNameIs(Meta(typeof(object)), "tobject!"));
        }
        finally
        {
            RuntimeUnit.TraditionalClassNames = false;
            RuntimeUnit.VCLGetClassName = null;
        }
    }

    [Fact]
    public void MetaclassesFollowTheClassTree()
    {
        TMetaClass derived = Meta(typeof(Derived));
        Assert.IsType<RootObject>(RuntimeUnit.Background);
        Assert.Same(derived, RuntimeUnit.GetMetaFromObject(new Derived()));
        // A metaclass passed in is returned as it is, not as the metaclass of TMetaClass.
        Assert.Same(derived, RuntimeUnit.GetMetaFromObject(derived));
        Assert.Null(RuntimeUnit.GetMetaFromObject(null));
        Assert.Same(derived, TObjectHelper.ClassType(new Derived()));
        Assert.Equal(typeof(Derived), TObjectHelper.ClassInfo(derived));
        Assert.Same(Meta(typeof(Base)), TObjectHelper.ClassParent(derived));
        // object has no base type, so ClassParent gives null.
        Assert.Null(Meta(typeof(object)).ClassParent());
        Assert.True(TObjectHelper.InheritsFrom(derived, Meta(typeof(Base))));
        // A class counts as inheriting from itself, and from null never.
        Assert.True(TObjectHelper.InheritsFrom(derived, derived));
        Assert.False(TObjectHelper.InheritsFrom(Meta(typeof(Base)), derived));
        Assert.False(TObjectHelper.InheritsFrom(derived, null));
    }

    [Fact]
    public void FreeNotifiesTheObjectThenTheHookThenDisposes()
    {
        List<string> log = new List<string>();
        RuntimeUnit.VCLFreeNotify = instance => log.Add("hook");
        try
        {
            TObjectHelper.Free(new Freeable { Log = log });
            // Objects that are not disposable are left alone.
            TObjectHelper.Free(new object());
            // If the hook ran for the plain object or for null, the log would hold more than the
            // three entries checked below.
            TObjectHelper.Free(null);
        }
        finally
        {
            RuntimeUnit.VCLFreeNotify = null;
        }
        Assert.Equal(new[] { "BeforeFree", "hook", "Dispose" }, log);
    }

    [Fact]
    public void DispatchFindsTheHandlerUpTheClassTreeOrTheDefaultHandler()
    {
        Assert.Equal("one", ((Message)Dispatch(new Handler(), 1)).Result);
        // The handler for ID 1 is found on the base class of DerivedHandler.
        Assert.Equal("one", ((Message)Dispatch(new DerivedHandler(), 1)).Result);
        Handler handler = new DerivedHandler();
        // No handler has ID 9, so DefaultHandler runs.
        Dispatch(handler, 9);
        Assert.Equal("default", handler.Log);
        // With no handler at all the message is ignored.
        Assert.Null(((Message)Dispatch(new object(), 1)).Result);
    }

    [Fact]
    public void DispatchRethrowsTheHandlersOwnException()
    {
        InvalidOperationException error = Assert.Throws<InvalidOperationException>(() => Dispatch(new Handler(), 2));
        Assert.Equal("two", error.Message);
        // The runtime throws the handler's own exception, but keeps the TargetInvocationException
        // that wraps it in VCLDispatchException.
        Assert.Same(error, Assert.IsType<TargetInvocationException>(RuntimeUnit.VCLDispatchException).InnerException);
    }

    [Fact]
    public void MethodAddressMethodNameAndFieldAddress()
    {
        TMetaClass handler = Meta(typeof(Handler));
        MemberInfo code = TObjectHelper.MethodAddress(handler, "DefaultHandler");
        Assert.Equal("DefaultHandler", TObjectHelper.MethodName(handler, code));
        Assert.Equal("DefaultHandler", TObjectHelper.MethodName(Meta(typeof(DerivedHandler)), code));
        // MethodName gives "" for code outside the class tree (Base is not an ancestor of Handler)
        // and for null.
        Assert.Equal("", TObjectHelper.MethodName(Meta(typeof(Base)), code));
        Assert.Equal("", TObjectHelper.MethodName(handler, null));
        Assert.Null(TObjectHelper.MethodAddress(handler, ""));
        // FieldAddress gives the FieldInfo of a public field, and null for an empty name.
        Assert.Equal(typeof(Handler).GetField("Log"), TObjectHelper.FieldAddress(new Handler(), "Log"));
        Assert.Null(TObjectHelper.FieldAddress(new Handler(), ""));
    }

    [Fact]
    public void MethodAddressAsksProxySupportFirst()
    {
        Proxy proxy = new Proxy();
        RuntimeUnit.ProxySystemSupport = proxy;
        try
        {
            // While Answer is null the proxy declines, and the runtime's own lookup answers.
            Assert.Equal("DefaultHandler", TObjectHelper.MethodAddress(Meta(typeof(Handler)), "DefaultHandler").Name);
            proxy.Answer = typeof(Base).GetMethod("ToString");
            // Once the proxy answers, its answer wins, even for a method of another class.
            Assert.Same(proxy.Answer, TObjectHelper.MethodAddress(Meta(typeof(Handler)), "DefaultHandler"));
        }
        finally
        {
            RuntimeUnit.ProxySystemSupport = null;
        }
    }

    [Fact]
    public void CompareStringsIsOrdinalWithNullAsEmpty()
    {
        Assert.Equal(-1, RuntimeUnit.CompareStrings("ab", "abc"));
        Assert.Equal(1, RuntimeUnit.CompareStrings("b", "abc"));
        Assert.Equal(1, RuntimeUnit.CompareStrings("abc", "ab"));
        // The comparison is ordinal and the result is brought down to its sign: 'B' (66) minus 'a'
        // (97) is -31, and -1 is returned.
        Assert.Equal(-1, RuntimeUnit.CompareStrings("B", "a"));
        // null compares equal to "".
        Assert.Equal(0, RuntimeUnit.CompareStrings(null, ""));
    }

    [Fact]
    public void ReadingControlNameGivesTheResourceMessage()
    {
        Assert.Contains("Control.Name", ControlHelper.get_Name(new Button()));
    }

    [Fact]
    public void RunClassConstructorRunsIt()
    {
        TRuntimeHelpersHelper.RunClassConstructor(typeof(Initialised).TypeHandle);
        Assert.True(Flag.Ran);
    }

    [Fact]
    public void ArrayCopyCopiesTheFirstElements()
    {
        int[] destination = new int[3];
        TArrayHelper.Copy(new[] { 1, 2, 3 }, destination, 2);
        Assert.Equal(new[] { 1, 2, 0 }, destination);
        // A source shorter than the count asked for throws instead of copying part of it.
        Assert.Throws<ArgumentException>(() => TArrayHelper.Copy(new[] { 1 }, destination, 2));
    }

    [Fact]
    public void AddRangeAddsTheItemsInOrder()
    {
        ComboBox box = new ComboBox();
        ComboBox_ObjectCollectionHelper.AddRange(box.Items, new object[] { "b", "a" });
        Assert.Equal(new object[] { "b", "a" }, box.Items.Cast<object>());
        // A null item array throws ArgumentNullException.
        Assert.Throws<ArgumentNullException>(() => ComboBox_ObjectCollectionHelper.AddRange(box.Items, null));
    }
}
