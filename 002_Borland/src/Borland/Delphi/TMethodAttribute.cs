/*
 * Defines an attribute for methods and constructors that stores one unsigned 32-bit value, read
 * back through Value. Its Meta class offers a Create that builds it from that value.
 */
using System;
using System.Runtime.InteropServices;

namespace Borland.Delphi
{
	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = false)]
	[TUnitName("Borland.Delphi.System")]
	public class TMethodAttribute : System.Attribute
	{
		private System.UInt32 FValue;

		public TMethodAttribute(System.UInt32 AValue)
		{
			FValue = AValue;
		}

		public System.UInt32 Value
		{
			get { return FValue; }
		}

		[CLSCompliant(false), ComVisible(false)]
		public class Meta : TMetaClass
		{
			public Meta()
			{
				FInstanceTypeHandle = typeof(TMethodAttribute).TypeHandle;
			}

			public static Meta Instance = new Meta();

			public virtual System.Object Create(System.UInt32 AValue)
			{
				return new TMethodAttribute(AValue);
			}
		}
	}
}
