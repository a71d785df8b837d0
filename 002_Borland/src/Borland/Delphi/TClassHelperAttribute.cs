/*
 * Defines a class attribute naming the type a helper class extends and, optionally, an interface.
 * The one-argument constructor leaves the interface null. The Meta class has a Create matching
 * each constructor.
 */
using System;
using System.Runtime.InteropServices;

namespace Borland.Delphi
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	[TUnitName("Borland.Delphi.System")]
	public class TClassHelperAttribute : System.Attribute
	{
		private Type FHelperFor;
		/// <summary>
		/// Null unless the two-argument constructor supplied an interface type.
		/// </summary>
		private Type FHelperIntf;

		public TClassHelperAttribute(Type AHelperFor)
		{
			FHelperFor = AHelperFor;
			FHelperIntf = null;
		}

		public TClassHelperAttribute(Type AHelperFor, Type AHelperIntf)
		{
			FHelperFor = AHelperFor;
			FHelperIntf = AHelperIntf;
		}

		public Type HelperFor
		{
			get { return FHelperFor; }
		}

		public Type HelperIntf
		{
			get { return FHelperIntf; }
		}

		[CLSCompliant(false), ComVisible(false)]
		public class Meta : TMetaClass
		{
			public Meta()
			{
				FInstanceTypeHandle = typeof(TClassHelperAttribute).TypeHandle;
			}

			public static Meta Instance = new Meta();

			/// <summary>
			/// Mirrors the one-argument constructor, so the created attribute has no interface.
			/// </summary>
			public virtual System.Object Create(System.Type AHelperFor)
			{
				return new TClassHelperAttribute(AHelperFor);
			}

			public virtual System.Object Create(System.Type AHelperFor, System.Type AHelperIntf)
			{
				return new TClassHelperAttribute(AHelperFor, AHelperIntf);
			}
		}
	}
}
