/*
 * The static constructor runs the Borland.Delphi.Units.System class constructor first, then the
 * empty Initialize.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using System.Drawing;

namespace System.Drawing.Units {
  public sealed class GraphicsUnit {
    static GraphicsUnit(){
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      Initialize();
    }
    public static void Initialize() {
    }
  }
}
