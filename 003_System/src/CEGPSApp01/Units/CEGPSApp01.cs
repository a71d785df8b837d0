using System.Windows.Forms;

namespace CEGPSApp01.Units
{
  public sealed class CEGPSApp01
  {
    public static void Main()
    {
      RunApplication();
    }
    public static void RunApplication()
    {
      // Blocks until the main window closes.
      Application.Run(new global::UfGPSAppMain.TfGPSAppMain());
    }
    static CEGPSApp01()
    {
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      // Sets up the main window's unit before RunApplication() can create that window.
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::UfGPSAppMain.Units.UfGPSAppMain).TypeHandle);
    }
  }
}
