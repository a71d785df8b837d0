/*
 * A static constructor forces the Borland.Delphi.Units.System class constructor to run, then calls
 * an empty setup hook; the class has no other members.
 */
using System.Drawing;

namespace System.Drawing.Units
{
public sealed class GraphicsUnit
{
	static GraphicsUnit()
	{
		Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		GraphicsUnit_StaticConstruct();
	}
	
	public static void GraphicsUnit_StaticConstruct()
	{
	}
}
}
