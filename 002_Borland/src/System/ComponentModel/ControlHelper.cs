/*
 * Gives Windows Forms controls fixed, side-effect-free results for a set of properties and layout
 * calls, and declares a field attribute with a metaclass. ControlHelper's static methods take the
 * control as Self but never read it: setters and layout calls are empty, TabIndex reads as -1,
 * TabStop as false and Tag as null. Reading Name or AccessibleDescription returns whatever
 * WindowsCE.NETCFDoesNotSupportReadingStringProperty gives for the property's qualified name.
 * Instance methods hand FInstance, cast to Control, to those static methods, so both entry points
 * behave alike. TResourceKeyStringAttribute's MetaClass records the attribute's type handle and
 * builds fresh instances on request.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace System.ComponentModel
{
    /// <summary>
    /// No method here reads or writes the Control it is given, so values set through this helper
    /// are never returned by its getters.
    /// </summary>
    [Borland.Delphi.TUnitName("System.ComponentModel.WindowsCE")]
    [CLSCompliant(false)]
    [ComVisible(false)]
    [Borland.Delphi.TClassHelper(typeof(System.Windows.Forms.Control))]
    public class ControlHelper : Borland.Delphi.TClassHelperBase
    {
        #region class methods (auto-generated)
        #region get_Name (auto-generated)
        [SpecialName]
        [Borland.Delphi.TMethod(32u)]
        public static string get_Name(System.Windows.Forms.Control Self)
        {
            // Only the qualified property name is passed on, not Self, so the result cannot differ
            // from one control to another.
            return ComponentModel.Units.WindowsCE.NETCFDoesNotSupportReadingStringProperty("Control.Name");
        }
        #endregion get_Name (auto-generated)
        #region set_Name (auto-generated)
        /// <summary>
        /// Value is discarded, so a following get_Name does not return it.
        /// </summary>
        [SpecialName]
        [Borland.Delphi.TMethod(32u)]
        public static void set_Name(System.Windows.Forms.Control Self, [System.Runtime.InteropServices.In]string Value)
        {
        }
        #endregion set_Name (auto-generated)
        #region get_TabIndex (auto-generated)
        [SpecialName]
        [Borland.Delphi.TMethod(32u)]
        public static int get_TabIndex(System.Windows.Forms.Control Self)
        {
            // Returns -1 for every control, whatever set_TabIndex was given, because that setter
            // stores nothing.
            return -1;
        }
        #endregion get_TabIndex (auto-generated)
        #region set_TabIndex (auto-generated)
        [SpecialName]
        [Borland.Delphi.TMethod(32u)]
        public static void set_TabIndex(System.Windows.Forms.Control Self, [System.Runtime.InteropServices.In]int Value)
        {
        }
        #endregion set_TabIndex (auto-generated)
        #region get_TabStop (auto-generated)
        [SpecialName]
        [Borland.Delphi.TMethod(32u)]
        public static bool get_TabStop(System.Windows.Forms.Control Self)
        {
            // Always false, independent of any earlier set_TabStop call.
            return false;
        }
        #endregion get_TabStop (auto-generated)
        #region set_TabStop (auto-generated)
        [SpecialName]
        [Borland.Delphi.TMethod(32u)]
        public static void set_TabStop(System.Windows.Forms.Control Self, [System.Runtime.InteropServices.In]bool Value)
        {
        }
        #endregion set_TabStop (auto-generated)
        #region get_AccessibleDescription (auto-generated)
        [SpecialName]
        [Borland.Delphi.TMethod(32u)]
        public static string get_AccessibleDescription(System.Windows.Forms.Control Self)
        {
            // As with get_Name, only the property's qualified name reaches the call; Self is
            // unused.
            return ComponentModel.Units.WindowsCE.NETCFDoesNotSupportReadingStringProperty("Control.AccessibleDescription");
        }
        #endregion get_AccessibleDescription (auto-generated)
        #region get_Tag (auto-generated)
        [SpecialName]
        [Borland.Delphi.TMethod(32u)]
        public static object get_Tag(System.Windows.Forms.Control Self)
        {
            // Tag always reads as null, so data stored through set_Tag and read back comes out as
            // null.
            return null;
        }
        #endregion get_Tag (auto-generated)
        #region SuspendLayout (auto-generated)
        /// <summary>
        /// Empty, like ResumeLayout, so unbalanced or nested suspend and resume calls have no
        /// effect.
        /// </summary>
        [Borland.Delphi.TMethod(32u)]
        public static void SuspendLayout(System.Windows.Forms.Control Self)
        {
        }
        #endregion SuspendLayout (auto-generated)
        #region ResumeLayout (auto-generated)
        /// <summary>
        /// performLayout is ignored; no layout pass happens for true or false.
        /// </summary>
        [Borland.Delphi.TMethod(32u)]
        public static void ResumeLayout(System.Windows.Forms.Control Self, bool performLayout)
        {
        }
        #endregion ResumeLayout (auto-generated)
        #region set_AccessibleDescription (auto-generated)
        [SpecialName]
        [Borland.Delphi.TMethod(32u)]
        public static void set_AccessibleDescription(System.Windows.Forms.Control Self, [System.Runtime.InteropServices.In]string Value)
        {
        }
        #endregion set_AccessibleDescription (auto-generated)
        #region set_Tag (auto-generated)
        /// <summary>
        /// The object is dropped and no reference to it is kept.
        /// </summary>
        [SpecialName]
        [Borland.Delphi.TMethod(32u)]
        public static void set_Tag(System.Windows.Forms.Control Self, [System.Runtime.InteropServices.In]object Value)
        {
        }
        #endregion set_Tag (auto-generated)
        #endregion class methods (auto-generated)
        #region instance methods (auto-generated)
        #region SetTag (auto-generated)
        [Borland.Delphi.TMethod(129u)]
        public void SetTag([System.Runtime.InteropServices.In]object Value)
        {
            // FInstance as Control yields null when the wrapped object is not a Control; set_Tag
            // never touches Self, so that null raises no error here.
            set_Tag(FInstance as System.Windows.Forms.Control, Value);
        }
        #endregion SetTag (auto-generated)
        #region SetAccessibleDescription (auto-generated)
        [Borland.Delphi.TMethod(129u)]
        public void SetAccessibleDescription([System.Runtime.InteropServices.In]string Value)
        {
            // Forwards to the empty setter; the description is not kept.
            set_AccessibleDescription(FInstance as System.Windows.Forms.Control, Value);
        }
        #endregion SetAccessibleDescription (auto-generated)
        #region DoResumeLayout (auto-generated)
        [Borland.Delphi.TMethod(129u)]
        public void DoResumeLayout(bool performLayout)
        {
            // performLayout is passed through unchanged, but the static method ignores it.
            ResumeLayout(FInstance as System.Windows.Forms.Control, performLayout);
        }
        #endregion DoResumeLayout (auto-generated)
        #region DoSuspendLayout (auto-generated)
        [Borland.Delphi.TMethod(129u)]
        public void DoSuspendLayout()
        {
            // Forwards to the empty static SuspendLayout.
            SuspendLayout(FInstance as System.Windows.Forms.Control);
        }
        #endregion DoSuspendLayout (auto-generated)
        #region GetTag (auto-generated)
        [Borland.Delphi.TMethod(129u)]
        public object GetTag()
        {
            // Returns null through get_Tag, even after SetTag.
            return get_Tag(FInstance as System.Windows.Forms.Control);
        }
        #endregion GetTag (auto-generated)
        #region GetAccessibleDescription (auto-generated)
        [Borland.Delphi.TMethod(129u)]
        public string GetAccessibleDescription()
        {
            // Returns whatever get_AccessibleDescription yields, which depends only on the fixed
            // property name.
            return get_AccessibleDescription(FInstance as System.Windows.Forms.Control);
        }
        #endregion GetAccessibleDescription (auto-generated)
        #region SetTabStop (auto-generated)
        [Borland.Delphi.TMethod(129u)]
        public void SetTabStop([System.Runtime.InteropServices.In]bool Value)
        {
            // Forwards to set_TabStop, which stores nothing.
            set_TabStop(FInstance as System.Windows.Forms.Control, Value);
        }
        #endregion SetTabStop (auto-generated)
        #region GetTabStop (auto-generated)
        [Borland.Delphi.TMethod(129u)]
        public bool GetTabStop()
        {
            // Yields false through get_TabStop.
            return get_TabStop(FInstance as System.Windows.Forms.Control);
        }
        #endregion GetTabStop (auto-generated)
        #region SetTabIndex (auto-generated)
        [Borland.Delphi.TMethod(129u)]
        public void SetTabIndex([System.Runtime.InteropServices.In]int Value)
        {
            // Any index, negative or not, is accepted and dropped.
            set_TabIndex(FInstance as System.Windows.Forms.Control, Value);
        }
        #endregion SetTabIndex (auto-generated)
        #region GetTabIndex (auto-generated)
        [Borland.Delphi.TMethod(129u)]
        public int GetTabIndex()
        {
            // Yields -1 through get_TabIndex, never the value given to SetTabIndex.
            return get_TabIndex(FInstance as System.Windows.Forms.Control);
        }
        #endregion GetTabIndex (auto-generated)
        #region SetName (auto-generated)
        [Borland.Delphi.TMethod(129u)]
        public void SetName([System.Runtime.InteropServices.In]string Value)
        {
            // Forwards to set_Name, which keeps nothing, so GetName is unaffected.
            set_Name(FInstance as System.Windows.Forms.Control, Value);
        }
        #endregion SetName (auto-generated)
        #region GetName (auto-generated)
        [Borland.Delphi.TMethod(129u)]
        public string GetName()
        {
            // Result comes from get_Name and so from the fixed string "Control.Name".
            return get_Name(FInstance as System.Windows.Forms.Control);
        }
        #endregion GetName (auto-generated)
        #endregion instance methods (auto-generated)
    }
}
namespace Borland.Delphi
{
    /// <summary>
    /// A marker attribute limited to fields; it holds no data, and its MetaClass lets code create
    /// it through a TMetaClass reference instead of naming the type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    [TUnitName("Borland.Delphi.System")]
    public class TResourceKeyStringAttribute : Attribute
    {
        #region class fields (auto-generated)
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaClass : TMetaClass
        {
            #region constructors (auto-generated)
            #region ctor 0 (auto-generated)
            public MetaClass()
            {
                // FInstanceTypeHandle is not declared in MetaClass, so it comes from TMetaClass;
                // it records which type this metaclass stands for.
                FInstanceTypeHandle = typeof(TResourceKeyStringAttribute).TypeHandle;
            }
            #endregion ctor 0 (auto-generated)
            #endregion constructors (auto-generated)
            #region instance methods (auto-generated)
            #region Default (auto-generated)
            /// <summary>
            /// One shared metaclass created when the type is initialised; as a public non-readonly
            /// static field it can be replaced by any caller.
            /// </summary>
            public static TResourceKeyStringAttribute.MetaClass Default = new TResourceKeyStringAttribute.MetaClass();
            #endregion Default (auto-generated)
            #region NewInstance (auto-generated)
            public virtual object NewInstance()
            {
                // Builds a new attribute on each call; nothing is cached or shared with Default.
                return new TResourceKeyStringAttribute();
            }
            #endregion NewInstance (auto-generated)
            #endregion instance methods (auto-generated)
        }
        #endregion class fields (auto-generated)
        #region constructors (auto-generated)
        #region ctor 0 (auto-generated)
        /// <summary>
        /// Parameterless, so NewInstance can create the attribute with no arguments.
        /// </summary>
        public TResourceKeyStringAttribute() { }
        #endregion ctor 0 (auto-generated)
        #endregion constructors (auto-generated)
    }
}
