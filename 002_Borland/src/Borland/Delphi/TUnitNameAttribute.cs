/*
 * Defines a class attribute that records a unit name string, read back through UnitName, with the
 * usual Meta factory. Classes throughout this namespace carry it as
 * TUnitName("Borland.Delphi.System").
 */
using System;
using System.Runtime.InteropServices;

namespace Borland.Delphi
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	[TUnitName("Borland.Delphi.System")]
	public class TUnitNameAttribute : System.Attribute
	{
		internal String FUnitName;

		public TUnitNameAttribute(String AName)
		{
			FUnitName = AName;
		}

		public String UnitName
		{
			get { return FUnitName; }
		}

		[CLSCompliant(false), ComVisible(false)]
		public class Meta : TMetaClass
		{
			public Meta()
			{
				FInstanceTypeHandle = typeof(TUnitNameAttribute).TypeHandle;
			}

			public static Meta Instance = new Meta();

			public virtual System.Object Create(System.String AName)
			{
				return new TUnitNameAttribute(AName);
			}
		}
	}
}
