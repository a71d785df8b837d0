/*
 * A small Windows CE sound player: a form holds a text box for a sound-file path, fills it from an
 * open-file dialog, and passes it to the native PlaySound call to play once, loop or stop. Static
 * constructors call RunClassConstructor on the classes their code depends on, starting with the
 * runtime System class, so that shared static state exists before any form or handler uses it. The
 * runtime System class keeps two lookup tables: one ResourceManager per assembly for resource
 * strings, and one metaclass per type handle. Both are replaced by updated copies rather than
 * changed in place.
 */
namespace WinForm1
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using Borland.Delphi;

	namespace Units
	{
		public sealed class WinForm1
		{
			/// <summary>
			/// Imported from coredll.dll, the Windows CE core library; every caller passes a zero
			/// module handle and an integer flag word.
			/// </summary>
			[DllImport("coredll.dll", EntryPoint="PlaySound")]
			internal static extern bool PlaySound(string SoundFile, IntPtr HMode, int fdwSound);
			/// <summary>
			/// The runtime, Font, GraphicsUnit and WindowsCE class constructors are forced to run
			/// before _Init_Sequence, so their statics are set before this unit's code runs.
			/// </summary>
			static WinForm1()
			{
				TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
				TRuntimeHelpersHelper.RunClassConstructor(typeof(global::System.Drawing.Units.Font).TypeHandle);
				TRuntimeHelpersHelper.RunClassConstructor(typeof(global::System.Drawing.Units.GraphicsUnit).TypeHandle);
				TRuntimeHelpersHelper.RunClassConstructor(typeof(global::System.ComponentModel.Units.WindowsCE).TypeHandle);
				_Init_Sequence();
			}

			public static void _Init_Sequence()
			{
			}
		}
	}

	[TUnitName("WinForm1")]
	public class TWinForm1 : Form
	{
		private global::System.ComponentModel.Container Components;
		private TextBox TextBox1;
		private Button Button1;
		private Button Button2;
		private Button Button3;
		private Button Button4;
		private OpenFileDialog OpenFileDialog1;
		/// <summary>
		/// Every control is configured between SuspendLayout and ResumeLayout(false), so layout is
		/// not redone after each property change; Name and TabIndex go through ControlHelper rather
		/// than direct properties.
		/// </summary>
		private void InitializeComponent()
		{
			this.TextBox1 = new TextBox();
			this.Button1 = new Button();
			this.Button2 = new Button();
			this.Button3 = new Button();
			this.Button4 = new Button();
			this.OpenFileDialog1 = new OpenFileDialog();
			global::System.ComponentModel.ControlHelper.SuspendLayout(this);
			// 'TextBox1'
			(this.TextBox1).Location = new Point(6, 6);
			global::System.ComponentModel.ControlHelper.set_Name(this.TextBox1, "TextBox1");
			(this.TextBox1).Size = new global::System.Drawing.Size(213, 27);
			global::System.ComponentModel.ControlHelper.set_TabIndex(this.TextBox1, 0);
			(this.TextBox1).Text = "";
			(this.TextBox1).TextChanged += new EventHandler(this.TextBox1_TextChanged);
			// 'Button1'
			(this.Button1).Location = new Point(141, 39);
			global::System.ComponentModel.ControlHelper.set_Name(this.Button1, "Button1");
			(this.Button1).Size = new global::System.Drawing.Size(75, 24);
			global::System.ComponentModel.ControlHelper.set_TabIndex(this.Button1, 1);
			(this.Button1).Text = "Browse";
			(this.Button1).Click += new EventHandler(this.Button1_Click);
			// 'Button2'
			(this.Button2).Location = new Point(12, 87);
			global::System.ComponentModel.ControlHelper.set_Name(this.Button2, "Button2");
			(this.Button2).Size = new global::System.Drawing.Size(102, 45);
			global::System.ComponentModel.ControlHelper.set_TabIndex(this.Button2, 2);
			(this.Button2).Text = "Play Once";
			(this.Button2).Click += new EventHandler(this.Button2_Click);
			// 'Button3'
			(this.Button3).Location = new Point(12, 147);
			global::System.ComponentModel.ControlHelper.set_Name(this.Button3, "Button3");
			(this.Button3).Size = new global::System.Drawing.Size(102, 45);
			global::System.ComponentModel.ControlHelper.set_TabIndex(this.Button3, 3);
			(this.Button3).Text = "Play Loop";
			(this.Button3).Click += new EventHandler(this.Button3_Click);
			// 'Button4'
			(this.Button4).Location = new Point(12, 207);
			global::System.ComponentModel.ControlHelper.set_Name(this.Button4, "Button4");
			(this.Button4).Size = new global::System.Drawing.Size(102, 48);
			global::System.ComponentModel.ControlHelper.set_TabIndex(this.Button4, 4);
			(this.Button4).Text = "Stop";
			(this.Button4).Click += new EventHandler(this.Button4_Click);
			this.AutoScaleBaseSize = new global::System.Drawing.Size(7, 20);
			this.BackColor = Color.Silver;
			this.ClientSize = new global::System.Drawing.Size(223, 276);
			this.Controls.Add(this.Button4);
			this.Controls.Add(this.Button3);
			this.Controls.Add(this.Button2);
			this.Controls.Add(this.Button1);
			this.Controls.Add(this.TextBox1);
			this.Font = global::System.Drawing.Units.Font.Create("新細明體", 12, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel, unchecked((byte)(136)));
			global::System.ComponentModel.ControlHelper.set_Name(this, "TWinForm1");
			this.Text = "BDS2006";
			global::System.ComponentModel.ControlHelper.ResumeLayout(this, false);
		}
		private void Button1_Click(object sender, EventArgs e)
		{
			// Only an OK result copies the chosen path; cancelling leaves the text box unchanged.
			if (global::System.Windows.Forms.DialogResult.OK == this.OpenFileDialog1.ShowDialog()) {
				this.TextBox1.Text = this.OpenFileDialog1.FileName;
			}
		}
		private void Button2_Click(object sender, EventArgs e)
		{
			// Plays whatever path the text box currently holds, whether typed or browsed.
			WinForm1.Units.WinForm1.PlaySound(this.TextBox1.Text, global::System.IntPtr.Zero, 131072);
		}
		private void Button3_Click(object sender, EventArgs e)
		{
			// Same call as Play Once except for the flag value.
			WinForm1.Units.WinForm1.PlaySound(this.TextBox1.Text, global::System.IntPtr.Zero, 131081);
		}
		private void Button4_Click(object sender, EventArgs e)
		{
			// Win32 PlaySound stops the sound currently playing when given a null sound name.
			WinForm1.Units.WinForm1.PlaySound(null, global::System.IntPtr.Zero, 131080);
		}
		private void TextBox1_TextChanged(object sender, EventArgs e)
		{
		}
		protected override void Dispose(bool Disposing)
		{
			// The container is disposed only on an explicit Dispose, not during finalization; the
			// base class then releases the form itself.
			if (Disposing && (Components != null)) {
				Components.Dispose();
			}
			base.Dispose(Disposing);
		}
		public TWinForm1() : base()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// Routed through FormHelper; InitializeComponent sets it to 7×20.
		/// </summary>
		public global::System.Drawing.Size AutoScaleBaseSize 
		{
			get
			{
				return global::System.ComponentModel.FormHelper.get_AutoScaleBaseSize(this);
			}
			[param: global::System.Runtime.InteropServices.In]
			set
			{
				global::System.ComponentModel.FormHelper.set_AutoScaleBaseSize(this, value);
			}
		}
		static TWinForm1()
		{
			TRuntimeHelpersHelper.RunClassConstructor(typeof(WinForm1.Units.WinForm1).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TWinForm1Meta : global::Borland.Delphi.TMetaClass
		{
			/// <summary>
			/// Singleton created by the static constructor below.
			/// </summary>
			public static TWinForm1Meta Instance;
			public TWinForm1Meta() : base()
			{
				this.FInstanceTypeHandle = typeof(TWinForm1).TypeHandle;
			}
			static TWinForm1Meta()
			{
				// Instance is assigned before the form's class constructor runs, so it already
				// exists by the time that constructor executes.
				Instance = new TWinForm1Meta();
				TRuntimeHelpersHelper.RunClassConstructor(typeof(TWinForm1).TypeHandle);
			}
			public virtual object CreateInstance()
			{
				return new TWinForm1();
			}
		}

	}

}

namespace Borland.Delphi.Units
{
	using global::System.Collections;
	using global::System.Reflection;
	using global::System.Resources;
	using global::System.Text;
	using global::System.Threading;


	public sealed class System
	{
		public static global::System.Text.Encoding AnsiEncoding;
		/// <summary>
		/// Row 0 holds a common year and row 1 a leap year; they differ only at February, so
		/// MonthDays[1][1] is 29.
		/// </summary>
		public static readonly ushort[][] MonthDays = new ushort[2][] {
				new ushort[12] {
					31, 
					28, 
					31, 
					30, 
					31, 
					30, 
					31, 
					31, 
					30, 
					31, 
					30, 
					31
				}, 
				new ushort[12] {
					31, 
					29, 
					31, 
					30, 
					31, 
					30, 
					31, 
					31, 
					30, 
					31, 
					30, 
					31
				}
			};
		public static int RandSeed = 0;
		public static object SystemObject;
		public static object UserObject;
		public static TVCLFreeNotify VCLFreeNotify = null;
		public static TVCLGetClassName VCLGetClassName = null;
		public static bool TraditionalClassNames = false;
		public static IProxySystemSupport ProxySystemSupport = null;
		internal static global::System.Collections.Hashtable ResourceManagers;
		internal static Thread LMainThread;
		internal static int LastRandSeed = -1;
		internal static global::System.Collections.Hashtable MethodMaps;

		static System()
		{
			InitSystem();
		}

		/// <summary>
		/// The ResourceManager for AType's assembly reads the "_ResourceStrings" resources. On a
		/// cache miss, a new one is added to a copy of the table and the copy replaces the shared
		/// reference, so readers never see a table mid-update. The Contains check avoids a
		/// duplicate-key exception if the copy already holds the assembly. GetString returns null
		/// for an unknown ID.
		/// </summary>
		public static string LoadResourceString(global::System.Type AType, string ID)
		{
			if (ResourceManagers == null) {
				ResourceManagers = new global::System.Collections.Hashtable();
			}
			ResourceManager LResourceManager;
			Hashtable LResourceManagers;
			global::System.Reflection.Assembly LAssembly = AType.Assembly;
			LResourceManager = ResourceManagers[LAssembly] as ResourceManager;
			if (LResourceManager == null) {
				LResourceManager = new global::System.Resources.ResourceManager("_ResourceStrings", LAssembly);
				LResourceManagers = ResourceManagers.Clone() as Hashtable;
				if (!LResourceManagers.Contains(LAssembly)) {
					LResourceManagers.Add(LAssembly, LResourceManager);
				}
				ResourceManagers = LResourceManagers;
			}
			return LResourceManager.GetString(ID);
		}
		internal static Hashtable MetaTypeMap;
		internal static void InitMetaTypeMap()
		{
			if (MetaTypeMap == null) {
				MetaTypeMap = new global::System.Collections.Hashtable();
			}
		}
		/// <summary>
		/// Requires InitMetaTypeMap to have run first, because it clones MetaTypeMap; it uses the
		/// same copy-and-swap pattern as LoadResourceString.
		/// </summary>
		internal static void AddtoMetaTypeMap(global::System.RuntimeTypeHandle ATypeHandle, object AClass)
		{
			Hashtable LMap;
			LMap = MetaTypeMap.Clone() as Hashtable;
			if (!LMap.Contains(ATypeHandle)) {
				LMap.Add(ATypeHandle, AClass);
			}
			MetaTypeMap = LMap;
		}
		public static TMetaClass GetMetaClass(global::System.RuntimeTypeHandle ATypeHandle)
		{
			TMetaClass RetVal;
			global::System.Type LBaseType, LMetaType;
			InitMetaTypeMap();
			RetVal = MetaTypeMap[ATypeHandle] as TMetaClass;
			if (RetVal == null) {
				LBaseType = global::System.Type.GetTypeFromHandle(ATypeHandle);
				LMetaType = LBaseType;
				if (!LMetaType.IsSubclassOf(typeof(TMetaClass))) {
					LMetaType = LMetaType.GetNestedType("@Meta" + LMetaType.Name, BindingFlags.Public | BindingFlags.NonPublic);
				}
				if (LMetaType != null) {
					RetVal = LMetaType.GetField("@Instance").GetValue(null) as TMetaClass;
				} else {
					LMetaType = LBaseType.BaseType;
					if (LMetaType != null) {
						TMetaClass LMetaInstance;
						// The recursion climbs the inheritance chain and stops at a type whose
						// BaseType is null.
						LMetaInstance = GetMetaClass(LMetaType.TypeHandle);
						LMetaType = LMetaInstance.GetType();
						if (LMetaType.IsSubclassOf(typeof(TMetaClass))) {
							ConstructorInfo LCtor;
							global::System.Type[] args = new global::System.Type[0] { };
							LCtor = LMetaType.GetConstructor(args);
							if (LCtor != null) {
								RetVal = LCtor.Invoke(null) as TMetaClass;
								RetVal.SetInstanceType(ATypeHandle);
							}
						}
					}
					if (RetVal == null) {
						RetVal = new TMetaClass(ATypeHandle);
					}
				}
				AddtoMetaTypeMap(ATypeHandle, RetVal);
			}
			return RetVal;
		}
		/// <summary>
		/// Null gives null, and a metaclass object is returned as it is rather than looked up.
		/// </summary>
		public static TMetaClass GetMetaClassOf(object Obj)
		{
			TMetaClass RetVal;
			if (Obj == null) {
				RetVal = null;
			} else if (Obj is TMetaClass) {
				RetVal = Obj as TMetaClass;
			} else {
				RetVal = GetMetaClass(Obj.GetType().TypeHandle);
			}
			return RetVal;
		}
		internal static _FinalizeHandler OnProcessExit;
		/// <summary> Get a Message ID of message record object
		/// </summary>
		/// <param name="Obj"> message record object </param>
		/// <returns> message id </returns>
		internal static int GetMessageID(object Obj)
		{
			// The message id is read from the first public field that GetFields returns; the cast
			// throws unless that field holds a boxed int.
			FieldInfo LFieldInfo = Obj.GetType().GetFields()[0];
			return (int)LFieldInfo.GetValue(Obj);
		}
		/// <summary> Length of string
		/// </summary>
		/// <param name="Dest"> source string </param>
		/// <returns> string length </returns>
		public static int StringLength([global::System.Runtime.InteropServices.In] string Dest)
		{
			// Null counts as length 0, so CompareString treats null like an empty string and never
			// indexes it.
			int RetVal = 0;
			if (Dest != null) {
				RetVal = Dest.Length;
			}
			return RetVal;
		}
		/// <summary> Compare string
		/// </summary>
		/// <param name="L"> string </param>
		/// <param name="R"> string </param>
		/// <returns> returns left string relational to right string </returns>
		public static int CompareString([global::System.Runtime.InteropServices.In] string L, [global::System.Runtime.InteropServices.In] string R)
		{
			int Pos;
			char LC, RC;
			int LLen = StringLength(L);
			int CompareRslt;
			int RLen = StringLength(R);
			Pos = 1;
			// Pos is a 1-based position. For "ab" against "abc" the loop ends at 3; 3 > LLen(2) but
			// 3 <= RLen(3), so the result is -1.
			for (; Pos <= LLen && Pos <= RLen; Pos++) {
				LC = L[Pos - 1];
				RC = R[Pos - 1];
				// Characters compare by code value: for "abd" against "abc", position 3 has 'd' >
				// 'c', so the result is 1.
				if (LC != RC) {
					if (LC < RC) {
						CompareRslt = -1;
					} else {
						CompareRslt = 1;
					}
					return CompareRslt;
				}
			}
			if (Pos <= LLen) {
				CompareRslt = 1;
			} else if (Pos <= RLen) {
				CompareRslt = -1;
			} else {
				CompareRslt = 0;
			}
			return CompareRslt;
		}
		public static void InitSystem()
		{
			SystemObject = (new RootObject());
			AnsiEncoding = Encoding.Default;
			// The main thread recorded here is whichever thread triggered the class constructor.
			LMainThread = Thread.CurrentThread;
		}
	}
}

namespace System.ComponentModel.Units
{
	using Borland.Delphi;


	public sealed class WindowsCE
	{
		[TResourceKeyString]
		public const string SNETCFDoesNotSupportReadingStringProperty = "System.ComponentModel.WindowsCE:SNETCFDoesNotSupportReadingStringProperty";
		static WindowsCE()
		{
			TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			_Init_Sequence();
		}
		/// <summary>
		/// The resource key is looked up in WindowsCE's own assembly, and PropertyName fills the
		/// {0} placeholder of the formatted string.
		/// </summary>
		public static string NETCFDoesNotSupportReadingStringProperty([global::System.Runtime.InteropServices.In] string PropertyName)
		{
			return string.Format(Borland.Delphi.Units.System.LoadResourceString(typeof(WindowsCE), WindowsCE.SNETCFDoesNotSupportReadingStringProperty), PropertyName);
		}

		public static void _Init_Sequence()
		{
		}
	}
}
namespace CEApp003.Units
{
	using System.Windows.Forms;
	using Borland.Delphi;
	using WinForm1;
	public sealed class CEApp003
	{
		/// <summary>
		/// The runtime and form unit class constructors are run before Main creates the form.
		/// </summary>
		static CEApp003()
		{
			TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			TRuntimeHelpersHelper.RunClassConstructor(typeof(WinForm1.Units.WinForm1).TypeHandle);
		}
		public static void Main()
		{
			// Runs the message loop, blocking until the form closes.
			Application.Run(new TWinForm1());
		}
	}
}
