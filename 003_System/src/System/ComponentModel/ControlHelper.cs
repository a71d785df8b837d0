/*
 * Replaces several Control members with fixed results. Each static method takes the control as
 * Self, then returns a constant or a value from
 * WindowsCE.NETCFDoesNotSupportReadingStringProperty, or does nothing. Each instance method casts
 * FInstance to Control with as and forwards to its static counterpart. Values passed to setters
 * are discarded, so SetTag followed by GetTag yields null. None of the static bodies read Self, so
 * a failed cast changes no result.
 */
using System;
using System.Windows.Forms;

namespace System.ComponentModel {
  [CLSCompliant(false),
  System.Runtime.InteropServices.ComVisible(false),
  Borland.Delphi.TClassHelper(typeof(Control)), Borland.Delphi.TUnitName("System.ComponentModel.WindowsCE")]
  public class ControlHelper : Borland.Delphi.TClassHelperBase {
    [Borland.Delphi.TMethod(32)]
    public static string get_Name(Control Self) {
      // The result comes from WindowsCE.NETCFDoesNotSupportReadingStringProperty, called with the
      // qualified property name.
      return ComponentModel.Units.WindowsCE.NETCFDoesNotSupportReadingStringProperty("Control.Name");
    }

    /// <summary>
    /// The value is ignored, so the name cannot be changed through this helper.
    /// </summary>
    [Borland.Delphi.TMethod(32)]
    public static void set_Name(Control Self, [System.Runtime.InteropServices.In] String Value) {
    }

    [Borland.Delphi.TMethod(32)]
    public static int get_TabIndex(Control Self) {
      // A fixed -1 is returned whatever set_TabIndex received.
      return -1;
    }

    [Borland.Delphi.TMethod(32)]
    public static void set_TabIndex(Control Self, [System.Runtime.InteropServices.In] int Value) {
    }

    [Borland.Delphi.TMethod(32)]
    public static bool get_TabStop(Control Self) {
      // A fixed false is returned whatever set_TabStop received.
      return false;
    }

    [Borland.Delphi.TMethod(32)]
    public static void set_TabStop(Control Self, [System.Runtime.InteropServices.In] bool Value) {
    }

    [Borland.Delphi.TMethod(32)]
    public static string get_AccessibleDescription(Control Self) {
      return ComponentModel.Units.WindowsCE.NETCFDoesNotSupportReadingStringProperty("Control.AccessibleDescription");
    }

    [Borland.Delphi.TMethod(32)]
    public static Object get_Tag(Control Self) {
      // Always null, because set_Tag stores nothing.
      return null;
    }

    /// <summary>
    /// Both layout methods are empty, so suspending and resuming layout here has no effect and
    /// needs no pairing.
    /// </summary>
    [Borland.Delphi.TMethod(32)]
    public static void SuspendLayout(Control Self) {
    }

    [Borland.Delphi.TMethod(32)]
    public static void ResumeLayout(Control Self, bool performLayout) {
    }



    [Borland.Delphi.TMethod(32)]
    public static void set_AccessibleDescription(Control Self, [System.Runtime.InteropServices.In] string Value) {
    }

    [Borland.Delphi.TMethod(32)]
    public static void set_Tag(Control Self, [System.Runtime.InteropServices.In] Object Value) {
    }
    /// <summary>
    /// From here on, the instance methods rely on FInstance being the wrapped Control and only
    /// forward to the static methods above.
    /// </summary>
    [Borland.Delphi.TMethod(0x81)]
    public void SetTag([System.Runtime.InteropServices.In] Object Value) {
      ControlHelper.set_Tag((FInstance as Control), Value);
    }

    [Borland.Delphi.TMethod(0x81)]
    public void SetAccessibleDescription([System.Runtime.InteropServices.In] String Value) {
      ControlHelper.set_AccessibleDescription((FInstance as Control), Value);
    }

    [Borland.Delphi.TMethod(0x81)]
    public void ResumeInstanceLayout(bool performLayout) {
      ControlHelper.ResumeLayout((FInstance as Control), performLayout);
    }

    [Borland.Delphi.TMethod(0x81)]
    public void SuspendInstanceLayout() {
      ControlHelper.SuspendLayout((FInstance as Control));
    }
    [Borland.Delphi.TMethod(0x81)]
    public Object GetTag() {
      return ControlHelper.get_Tag((FInstance as Control));
    }

    [Borland.Delphi.TMethod(0x81)]
    public string GetAccessibleDescription() {
      return ControlHelper.get_AccessibleDescription((FInstance as Control));
    }

    [Borland.Delphi.TMethod(0x81)]
    public void SetTabStop([System.Runtime.InteropServices.In] bool Value) {
      ControlHelper.set_TabStop((FInstance as Control), Value);
    }

    [Borland.Delphi.TMethod(0x81)]
    public bool GetTabStop() {
      return ControlHelper.get_TabStop((FInstance as Control));
    }

    [Borland.Delphi.TMethod(0x81)]
    public void SetTabIndex([System.Runtime.InteropServices.In] int Value) {
      ControlHelper.set_TabIndex((FInstance as Control), Value);
    }

    [Borland.Delphi.TMethod(0x81)]
    public int GetTabIndex() {
      return ControlHelper.get_TabIndex((FInstance as Control));
    }

    [Borland.Delphi.TMethod(0x81)]
    public void SetName([System.Runtime.InteropServices.In] string Value) {
      ControlHelper.set_Name((FInstance as Control), Value);
    }

    [Borland.Delphi.TMethod(0x81)]
    public string GetName() {
      return ControlHelper.get_Name((FInstance as Control));
    }
  }
}
