/*
 * Base for helper classes. FInstance holds the object that a helper's instance methods, such as
 * those on TObjectHelper, act on.
 */
using System;
using System.Runtime.InteropServices;

namespace Borland.Delphi
{
	[TUnitName("Borland.Delphi.System")]
	public class TClassHelperBase
	{
		public System.Object FInstance;

		[CLSCompliant(false), ComVisible(false)]
		public class Meta : TMetaClass
		{
			public Meta()
			{
				FInstanceTypeHandle = typeof(TClassHelperBase).TypeHandle;
			}

			public static Meta Instance = new Meta();

			public virtual System.Object Create()
			{
				return new TClassHelperBase();
			}
		}
	}
}
