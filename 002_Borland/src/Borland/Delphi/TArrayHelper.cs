/*
 * Adds a Copy helper for System.Array that copies the first Length elements of Source to the start
 * of Destination by calling Array.Copy.
 */
using System;
using System.Runtime.InteropServices;

namespace Borland.Delphi
{
	[ComVisible(false),
        CLSCompliant(false),
		TClassHelper(typeof(System.Array)),
		TUnitName("Borland.Delphi.System")]
	public class TArrayHelper : TClassHelperBase
	{

		[TMethod(38u)]
		public static void Copy(System.Array Source, System.Array Destination, System.Int32 Length)
		{
			System.Array.Copy(Source, 0, Destination, 0, Length);
		}
	}
}
