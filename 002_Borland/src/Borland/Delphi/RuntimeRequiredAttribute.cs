/*
 * Defines an attribute that takes a Type and may be applied any number of times to an assembly or
 * module. Its Meta class offers a Create that builds one from that Type.
 */
using System;
using System.Runtime.InteropServices;

namespace Borland.Delphi
{
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module, AllowMultiple = true)]
	[TUnitName("Borland.Delphi.System")]
	public class RuntimeRequiredAttribute : System.Attribute
	{
		public RuntimeRequiredAttribute(System.Type AType)
		{
		}

		[CLSCompliant(false), ComVisible(false)]
		public class Meta : TMetaClass
		{
			public Meta()
			{
				FInstanceTypeHandle = typeof(RuntimeRequiredAttribute).TypeHandle;
			}

			public static Meta Instance = new Meta();

			public virtual System.Object Create(System.Type AType)
			{
				return new RuntimeRequiredAttribute(AType);
			}
		}
	}
}
