/*
 * Extends combo box item collections with bulk adding of an object array, and gives forms an
 * AutoScaleBaseSize property that is only a placeholder. The static methods take the target as an
 * explicit Self parameter. The instance methods cast the inherited FInstance to the target type
 * with as, so a mismatched instance becomes null, and then forward to the static methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Borland.Delphi;

namespace System.ComponentModel
{
	[Borland.Delphi.TUnitName("System.ComponentModel.WindowsCE")]
	[System.Runtime.InteropServices.ComVisible(false)]
	[CLSCompliant(false)]
	public class ComboBox_ObjectCollectionHelper : Borland.Delphi.TClassHelperBase
	{
		[Borland.Delphi.TMethod(32)]
	    public static void AddRange(System.Windows.Forms.ComboBox.ObjectCollection Self, object[] items)
		{
			// A null array is rejected before any item is added. An empty array adds nothing.
			if (items == null)
			{
				throw new ArgumentNullException("items");
			}
			uint I = 0U;
			while (I < items.Length)
			{
				// Items are added one at a time in array order, so {a, b} appends a and then b.
				Self.Add(items[I]);
				I++;
			}
		}

		[Borland.Delphi.TMethod(129)]
		public void AddItems(object[] items)
		{
			ComboBox_ObjectCollectionHelper.AddRange(FInstance as System.Windows.Forms.ComboBox.ObjectCollection, items);
		}
	}

	[Borland.Delphi.TUnitName("System.ComponentModel.WindowsCE")]
	[System.Runtime.InteropServices.ComVisible(false)]
	[CLSCompliant(false)]
	[Borland.Delphi.TClassHelper(typeof(System.Windows.Forms.Form))]
	public class FormHelper : Borland.Delphi.TClassHelperBase
	{
		[System.Runtime.CompilerServices.SpecialName]
		[Borland.Delphi.TMethod(32)]
        public static System.Drawing.Size get_AutoScaleBaseSize(System.Windows.Forms.Form Self)
		{
			// Returns (-1, -1) for any form. The setter discards its value, so a get after a set
			// still yields (-1, -1).
			return new Size(-1, -1);
		}

		[System.Runtime.CompilerServices.SpecialName]
		[Borland.Delphi.TMethod(32)]
        public static void set_AutoScaleBaseSize(System.Windows.Forms.Form Self, [System.Runtime.InteropServices.In] System.Drawing.Size Value)
		{
		}

		[Borland.Delphi.TMethod(129)]
		public void SetAutoScaleBaseSize([System.Runtime.InteropServices.In] Size Value)
		{
			FormHelper.set_AutoScaleBaseSize(FInstance as System.Windows.Forms.Form, Value);
		}

		[Borland.Delphi.TMethod(129)]
		public Size GetAutoScaleBaseSize()
		{
			return FormHelper.get_AutoScaleBaseSize(FInstance as System.Windows.Forms.Form);
		}
	}
}
