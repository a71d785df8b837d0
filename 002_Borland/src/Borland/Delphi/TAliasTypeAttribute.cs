/*
 * Defines an attribute for properties, fields, parameters and return values that records an alias
 * Type, with the usual Meta factory. TClass, derived from TAliasTypeBase, reports TMetaClass as
 * its original type.
 */
using System;
using System.Runtime.InteropServices;

namespace Borland.Delphi
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false)]
	[TUnitName("Borland.Delphi.System")]
	public class TAliasTypeAttribute : System.Attribute
	{
		private System.Type FAliasType;

		public TAliasTypeAttribute(System.Type AAliasType)
		{
			FAliasType = AAliasType;
		}

		public System.Type AliasType
		{
			get { return FAliasType; }
		}

		[CLSCompliant(false), ComVisible(false)]
		public class Meta : TMetaClass
		{
			public Meta()
			{
				FInstanceTypeHandle = typeof(TAliasTypeAttribute).TypeHandle;
			}

			public static Meta Instance = new Meta();

			public virtual System.Object Create(System.Type AAliasType)
			{
				return new TAliasTypeAttribute(AAliasType);
			}
		}
	}

	public class TClass : TAliasTypeBase
	{
        public TClass()
        {
        }

		/// <summary>
		/// Always returns TMetaClass, the type that TClass stands for here.
		/// </summary>
		public System.Type GetOriginalType() {
			return typeof(TMetaClass);
		}

    }
}
