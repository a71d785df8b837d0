/*
 * Builds a window holding a TCFImgCtrl that shows TEST.bmp, plus one button, and the constructor
 * lays both out through InitializeComponent. The name, tab index, layout and scale calls are
 * routed through ControlHelper and FormHelper, and their setters do nothing with the values.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CustomCFCtrl;

namespace UMain
{
	public class TWinForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container Components;
		private CustomCFCtrl.TCFImgCtrl TCFImgCtrl1;
		private System.Windows.Forms.Button Button1;
	
		public TWinForm()
		{
			//
			// Required for Windows Form Designer support.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Reads always give (-1, -1), and writes are dropped, so the (5, 15) set in
		/// InitializeComponent is never kept.
		/// </summary>
		public System.Drawing.Size AutoScaleBaseSize
		{
			get
			{
				return System.ComponentModel.FormHelper.get_AutoScaleBaseSize(this);
			}
			set
			{
				System.ComponentModel.FormHelper.set_AutoScaleBaseSize(this, value);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool Disposing)
		{
			if (Disposing)
			{
				if (Components != null)
				{
					Components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.TCFImgCtrl1 = new CustomCFCtrl.TCFImgCtrl();
			this.Button1 = new System.Windows.Forms.Button();
			System.ComponentModel.ControlHelper.SuspendLayout(this);
			// 
			// TCFImgCtrl1
			// 
			this.TCFImgCtrl1.Active = false;
			this.TCFImgCtrl1.BackColor = System.Drawing.SystemColors.Control;
			this.TCFImgCtrl1.Location = new System.Drawing.Point(3, 12);
			System.ComponentModel.ControlHelper.set_Name(this.TCFImgCtrl1, "TCFImgCtrl1");
			this.TCFImgCtrl1.PictureFileName = "TEST.bmp";
			this.TCFImgCtrl1.Size = new System.Drawing.Size(180, 129);
			System.ComponentModel.ControlHelper.set_TabIndex(this.TCFImgCtrl1, 0);
			this.TCFImgCtrl1.Text = "TCFImgCtrl1";
			// 
			// Button1
			// 
			this.Button1.Location = new System.Drawing.Point(42, 177);
			System.ComponentModel.ControlHelper.set_Name(this.Button1, "Button1");
			System.ComponentModel.ControlHelper.set_TabIndex(this.Button1, 1);
			this.Button1.Text = "Button1";
			// 
			// TWinForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(187, 237);
			this.Controls.Add(this.Button1);
			this.Controls.Add(this.TCFImgCtrl1);
			System.ComponentModel.ControlHelper.set_Name(this, "TWinForm");
			this.Text = "WinForm";
			System.ComponentModel.ControlHelper.ResumeLayout(this, false);
		}
		#endregion
	}
}
