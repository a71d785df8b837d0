/*
 * Builds fonts after the static constructor has made sure that the Borland.Delphi.Units.System
 * class constructor has run.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using System.Drawing;

namespace System.Drawing.Units
{
  public sealed class Font {
    static Font(){
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      Initialize();
    }
    public static System.Drawing.Font Create(string AFamilyName, float AEmSize, System.Drawing.FontStyle AStyle, System.Drawing.GraphicsUnit AUnit, byte AGdiCharSet) {
      // AUnit and AGdiCharSet are dropped, so the font takes the constructor's default unit,
      // points.
      return new System.Drawing.Font(AFamilyName, AEmSize, AStyle);
    }

    public static void Initialize() {
    }
  }
}
