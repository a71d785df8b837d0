/*
 * Starts the GPS utilities unit: its static constructor first forces the Borland.Delphi System
 * unit's class constructor to run, then calls Initialize(), which is empty.
 */
namespace UGPS_Utils.Units
{
  public sealed class UGPS_Utils
  {
    public static void Initialize()
    {
    }
    static UGPS_Utils()
    {
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      Initialize();
    }
    private static class TypeReferences
    {
      private static DataReceivedEventHandler DataReceivedEventHandler;
      private static TGps_Reader TGps_Reader;
    }
  }
}
namespace UGPS_Utils
{
  public delegate void DataReceivedEventHandler(  string data);
}
