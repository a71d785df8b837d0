/*
 * Exposes RuntimeHelpers.RunClassConstructor as a static helper. It runs the given type's static
 * constructor if that constructor has not already run.
 */
using System;
using System.Runtime.InteropServices;

namespace Borland.Delphi
{
	[TUnitName("Borland.Delphi.System"), TClassHelper(typeof(System.Runtime.CompilerServices.RuntimeHelpers)), CLSCompliant(false), ComVisible(false)]
	public class TRuntimeHelpersHelper : TClassHelperBase
	{

		[TMethod(38u)]
		public static void RunClassConstructor(RuntimeTypeHandle AType)
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(AType);
		}
	}
}
