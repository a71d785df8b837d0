using System.Drawing;
using System.Windows.Forms;

namespace System.ComponentModel
{
	/// <summary>
	/// Stand-ins for Control members that the compact framework does not provide.
	/// </summary>
	public class ControlHelper
	{
		public static string get_Name(Control Self)
		{
			// Returns a message string rather than the control's real name, so callers must not
			// treat the result as a name.
			return System.ComponentModel.Units.WindowsCE.NETCFDoesNotSupportReadingStringProperty("Control.Name");
		}

		public static void set_Name(Control Self, string Value)
		{
		}

		public static int get_TabIndex(Control Self)
		{
			// Fixed -1 whatever the control's actual tab order.
			return -1;
		}

		public static void set_TabIndex(Control Self, int Value)
		{
		}

		public static bool get_TabStop(Control Self)
		{
			return false;
		}

		public static void set_TabStop(Control Self, bool Value)
		{
		}

		public static string get_AccessibleDescription(Control Self)
		{
			return System.ComponentModel.Units.WindowsCE.NETCFDoesNotSupportReadingStringProperty("Control.AccessibleDescription");
		}

		public static object get_Tag(Control Self)
		{
			return null;
		}

		/// <summary>
		/// SuspendLayout and ResumeLayout are empty, so layout is not deferred between these calls.
		/// </summary>
		public static void SuspendLayout(Control Self)
		{
		}

		public static void ResumeLayout(Control Self, bool performLayout)
		{
		}

		public static void set_AccessibleDescription(Control Self, string Value)
		{
		}

		public static void set_Tag(Control Self, object Value)
		{
		}
	}

	/// <summary>
	/// Stand-ins for Form members that the compact framework does not provide.
	/// </summary>
	public class FormHelper
	{
		/// <summary>
		/// Fixed Size(-1, -1); the form's own setting is never read.
		/// </summary>
		public static Size get_AutoScaleBaseSize(Form Self)
		{
			return new Size(-1, -1);
		}

		public static void set_AutoScaleBaseSize(Form Self, Size Value)
		{
		}
	}
}

namespace System.ComponentModel.Units
{
	/// <summary>
	/// Builds the text returned when a string property of a control cannot be read on this
	/// platform.
	/// </summary>
	public sealed class WindowsCE
	{
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string SNETCFDoesNotSupportReadingStringProperty = "System.ComponentModel.WindowsCE:msg02";

		public static string NETCFDoesNotSupportReadingStringProperty(string PropertyName)
		{
			// The resource text for SNETCFDoesNotSupportReadingStringProperty is used as a format
			// string with the property name as its one argument.
			return string.Format(Borland.Delphi.Units.System.GetResourceString(typeof(WindowsCE), SNETCFDoesNotSupportReadingStringProperty), PropertyName);
		}
	}
}
