using System.Windows.Forms;

namespace CEGPSApp01.Units
{
  public sealed class CEGPSApp01
  {
    public static void Main()
    {
      bt();
    }
    public static void bt()
    {
      // Blocks until the main window closes.
      Application.Run(new global::UfGPSAppMain.TfGPSAppMain());
    }
    static CEGPSApp01()
    {
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      // Sets up the main window's unit before bt() can create that window.
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::UfGPSAppMain.Units.UfGPSAppMain).TypeHandle);
    }
  }
}
