using System;

namespace Borland.Delphi
{
	/// <summary>
	/// The metaclass: one object per class, standing for the class itself. Each nested Meta class
	/// derives from it and records the type handle of the class it creates.
	/// </summary>
	[TUnitName("Borland.Delphi.System")]
	public class TMetaClass
	{
		protected RuntimeTypeHandle FInstanceTypeHandle;

		public TMetaClass()
		{
		}

		public TMetaClass(RuntimeTypeHandle ATypeHandle)
		{
			FInstanceTypeHandle = ATypeHandle;
		}

		public void SetInstanceType(RuntimeTypeHandle ATypeHandle)
		{
			FInstanceTypeHandle = ATypeHandle;
		}

		public Type InstanceType()
		{
			return Type.GetTypeFromHandle(FInstanceTypeHandle);
		}

		/// <summary>
		/// The metaclass of the base type; null for System.Object, which has none.
		/// </summary>
		public TMetaClass ClassParent()
		{
			Type AParent = InstanceType().BaseType;
			return AParent == null ? null : Units.System.GetMetaClass(AParent.TypeHandle);
		}
	}
}
