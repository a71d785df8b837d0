/*
 * Marks a field through an attribute, and pairs it with a nested metaclass whose static Instance
 * records the attribute's type handle and builds new attributes through GetInstance.
 */
using System;

namespace Borland.Delphi {
  [AttributeUsage(AttributeTargets.Field), TUnitName("Borland.Delphi.System")]
  public class TResourceKeyStringAttribute : System.Attribute {
    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTResourceKeyStringAttribute : TMetaClass {
      public MetaTResourceKeyStringAttribute()
        : base() {
        // The handle of the outer attribute type, not of the metaclass, so the metaclass describes
        // TResourceKeyStringAttribute.
        FInstanceTypeHandle = typeof(TResourceKeyStringAttribute).TypeHandle;
      }
      public static MetaTResourceKeyStringAttribute Instance = new MetaTResourceKeyStringAttribute();
      public virtual object GetInstance() {
        return new TResourceKeyStringAttribute();
      }
    }
  }
}
