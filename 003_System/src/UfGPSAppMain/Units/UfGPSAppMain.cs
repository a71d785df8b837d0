namespace UfGPSAppMain.Units
{
  public sealed class UfGPSAppMain
  {
    public static void bs()
    {
    }
    static UfGPSAppMain()
    {
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(System.Drawing.Units.Font).TypeHandle);
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(System.Drawing.Units.GraphicsUnit).TypeHandle);
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(System.ComponentModel.Units.WindowsCE).TypeHandle);
      // Forces the GPS utilities unit to finish its setup before bs() runs, so dependencies are
      // always initialized first.
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::UGPS_Utils.Units.UGPS_Utils).TypeHandle);
      bs();
    }
    private static class UnitVars
    {
      private static TfGPSAppMain TfGPSAppMain;
    }
  }
}
