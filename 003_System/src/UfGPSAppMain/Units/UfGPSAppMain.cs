/*
 * Starts the main form's unit: the static constructor forces class constructors for the System
 * unit, then the font, graphics-unit and WindowsCE types, then the GPS utilities unit, in that
 * order, and finally calls Initialize(), which is empty.
 */
namespace UfGPSAppMain.Units
{
  public sealed class UfGPSAppMain
  {
    public static void Initialize()
    {
    }
    static UfGPSAppMain()
    {
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      // UGPS_Utils also forces System, but the runtime runs a class constructor at most once, so
      // System is not set up twice.
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(System.Drawing.Units.Font).TypeHandle);
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(System.Drawing.Units.GraphicsUnit).TypeHandle);
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(System.ComponentModel.Units.WindowsCE).TypeHandle);
      // Forces the GPS utilities unit to finish its setup before Initialize() runs, so
      // dependencies are always initialized first.
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::UGPS_Utils.Units.UGPS_Utils).TypeHandle);
      Initialize();
    }
    private static class TypeReferences
    {
      private static TfGPSAppMain TfGPSAppMain;
    }
  }
}
