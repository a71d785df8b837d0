/*
 * Create ignores the container and returns Self unchanged, so no new Timer is built.
 */
using System;
using System.Windows.Forms;

namespace System.ComponentModel
{
  [CLSCompliant(false),
  System.Runtime.InteropServices.ComVisible(false),
  Borland.Delphi.TClassHelper(typeof(Timer)), Borland.Delphi.TUnitName("System.ComponentModel.WindowsCE")]
  public class TimerHelper : Borland.Delphi.TClassHelperBase
  {
    [Borland.Delphi.TMethod(0x28)]
    public static Timer Create(Timer Self, IContainer container)
    {
      return Self;
    }
  }
}
