/*
 * Static helper that builds System.Drawing.Font objects, first forcing the
 * Borland.Delphi.Units.System class constructor to run and then calling its own empty setup hook.
 */
using System.Drawing;

namespace System.Drawing.Units
{
public sealed class Font
{
	static Font()
	{
		Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		Font_StaticConstruct();
	}
	
	public static System.Drawing.Font Create(string AFamilyName, float AEmSize, System.Drawing.FontStyle AStyle, System.Drawing.GraphicsUnit AUnit, byte AGdiCharSet)
	{
		// Only family, size and style reach the font; AUnit and AGdiCharSet are accepted but not
		// passed on.
		return new System.Drawing.Font(AFamilyName, AEmSize, AStyle);
	}
	
	public static void Font_StaticConstruct()
	{
	}
}
}
