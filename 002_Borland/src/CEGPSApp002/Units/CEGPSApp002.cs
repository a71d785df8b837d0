/*
 * Program entry point: the static constructor initializes the Delphi System unit and then the
 * UfMain unit, and Main runs the TfMain form.
 */
using System.Windows.Forms;
using Borland.Delphi;
using UfMain;

namespace CEGPSApp002.Units
{
  public sealed class CEGPSApp002
  {
    static CEGPSApp002()
    {
      // initialization statement list
      TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      TRuntimeHelpersHelper.RunClassConstructor(typeof(UfMain.Units.UfMain).TypeHandle);
    }

    public static void Main()
    {
      RunApplication();
    }

    public static void RunApplication()
    {
      // Application.Run blocks until the TfMain form closes.
      Application.Run(new TfMain());
    }
  }
}
