/*
 * Adds items to a ComboBox.ObjectCollection one at a time. The static AddRange takes the
 * collection as Self and rejects a null array, and the instance AddItems forwards the wrapped
 * FInstance to it.
 */
using System;
using System.Windows.Forms;

namespace System.ComponentModel
{
  [CLSCompliant(false),
  System.Runtime.InteropServices.ComVisible(false),
  Borland.Delphi.TUnitName("System.ComponentModel.WindowsCE")]
  public class ComboBox_ObjectCollectionHelper : Borland.Delphi.TClassHelperBase
  {
    [Borland.Delphi.TMethod(32)]
    public static void AddRange(ComboBox.ObjectCollection Self, object[] items)
    {
      // Throws before anything is added; an empty array adds nothing.
      if (items == null)
        throw new ArgumentNullException("items");
      uint index;
      for ( index = 0u; index < (items != null ? items.Length : 0); ++index)
      {
        Self.Add(items[index]);
      }
    }

    [Borland.Delphi.TMethod(0x81)]
    public void AddItems(object[] items)
    {
      ComboBox_ObjectCollectionHelper.AddRange((FInstance as ComboBox.ObjectCollection), items);
    }
  }
}
