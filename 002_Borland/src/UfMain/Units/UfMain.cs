/*
 * Initializes the unit that hosts TfMain: its static constructor runs the class constructors of
 * the System, Font, GraphicsUnit, WindowsCE and UNEMA_Util units, in that order, and then calls
 * InitializeMainUnit.
 */
using System.Windows.Forms;
using Borland.Delphi;

namespace UfMain.Units
{
  public sealed class UfMain
  {
    static UfMain()
    {
      // initialization statement list
      TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      TRuntimeHelpersHelper.RunClassConstructor(typeof(System.Drawing.Units.Font).TypeHandle);
      TRuntimeHelpersHelper.RunClassConstructor(typeof(System.Drawing.Units.GraphicsUnit).TypeHandle);
      TRuntimeHelpersHelper.RunClassConstructor(typeof(System.ComponentModel.Units.WindowsCE).TypeHandle);
      TRuntimeHelpersHelper.RunClassConstructor(typeof(UNEMA_Util.Units.UNEMA_Util).TypeHandle);
      InitializeMainUnit();
    }

    /// <summary>
    /// Runs after all the listed units are initialized, and its body is empty.
    /// </summary>
    public static void InitializeMainUnit()
    {
      // nothing to initialize
    }

    private static class TypeReferences
    {
      private static TfMain TfMain;
    }
  }
}
