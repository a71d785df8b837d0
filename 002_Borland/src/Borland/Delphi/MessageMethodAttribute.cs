/*
 * Defines a method attribute that carries one integer message ID. Its Meta class holds a shared
 * Instance whose Create builds a new attribute from an ID.
 */
using System;
using System.Runtime.InteropServices;

namespace Borland.Delphi
{
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	[TUnitName("Borland.Delphi.System")]
	public class MessageMethodAttribute : System.Attribute
	{
		/// <summary>
		/// Message number given to the constructor and read back through ID.
		/// </summary>
		internal int FID;

		public MessageMethodAttribute(int AID)
		{
			FID = AID;
		}

		public int ID
		{
			get { return FID; }
		}

		[CLSCompliant(false), ComVisible(false)]
		public class Meta : TMetaClass
		{
			public Meta()
			{
				FInstanceTypeHandle = typeof(MessageMethodAttribute).TypeHandle;
			}

			public static Meta Instance = new Meta();

			public virtual System.Object Create(Int32 AID)
			{
				return new MessageMethodAttribute(AID);
			}
		}
	}
}
