using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace System.ComponentModel.Units
{
  public sealed class WindowsCE
  {
    [TResourceKeyString]
    public const string SNETCFDoesNotSupportReadingStringProperty = "System.ComponentModel.WindowsCE:msg02";

    static WindowsCE()
    {
      // initialization statement list
      TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      // Runs only after the System unit's class constructor, so this unit can depend on it. It
      // currently does nothing.
      InitializeUnit();
    }

    public static string NETCFDoesNotSupportReadingStringProperty([In] string PropertyName)
    {
      // SNETCFDoesNotSupportReadingStringProperty is a resource key, not the message text. The
      // format string looked up by that key receives PropertyName as its first argument.
      return string.Format(Borland.Delphi.Units.System.GetResourceString(typeof(WindowsCE), SNETCFDoesNotSupportReadingStringProperty), PropertyName);
    }

    public static void InitializeUnit()
    {
      // nothing to initialize
    }

    private static class TypeReferences
    {
      private static object[] TArrayOfSystem_Object;
      private static ControlHelper ControlHelper;
      private static FormHelper FormHelper;
      private static ComboBox_ObjectCollectionHelper ComboBox_ObjectCollectionHelper;
      private static object ISupportInitialize;
    }
  }
}
