/*
 * Replaces Form.AutoScaleBaseSize: the getter returns a fixed Size of (-1, -1), the setter
 * discards its value, and the instance methods forward FInstance cast to Form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace System.ComponentModel {
  [CLSCompliant(false),
  System.Runtime.InteropServices.ComVisible(false),
  Borland.Delphi.TClassHelper(typeof(Form)), Borland.Delphi.TUnitName("System.ComponentModel.WindowsCE")]
  public class FormHelper : Borland.Delphi.TClassHelperBase {
    [Borland.Delphi.TMethod(32)]
    public static Size get_AutoScaleBaseSize(Form Self) {
      // Every read after a set still yields (-1, -1).
      return new Size(-1, -1);
    }

    [Borland.Delphi.TMethod(32)]
    public static void set_AutoScaleBaseSize(Form Self, [System.Runtime.InteropServices.In] Size Value) {
    }

    [Borland.Delphi.TMethod(0x81)]
    public void SetAutoScaleBaseSize([System.Runtime.InteropServices.In] Size Value) {
      FormHelper.set_AutoScaleBaseSize((FInstance as Form), Value);
    }
    [Borland.Delphi.TMethod(0x81)]
    public Size GetAutoScaleBaseSize() {
      return FormHelper.get_AutoScaleBaseSize((FInstance as Form));
    }
  }
}
