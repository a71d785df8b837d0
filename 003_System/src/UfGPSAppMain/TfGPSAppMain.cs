using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Borland.Delphi;
using UGPS_Utils;

namespace UfGPSAppMain
{
	/// <summary>
	/// Main form: the port of the GPS receiver, opened and closed with one button, and a text box
	/// where the data received from it appears.
	/// </summary>
	[TUnitName("UfGPSAppMain")]
	public class TfGPSAppMain : Form
	{
		private System.ComponentModel.Container Components;
		private ComboBox PortComboBox;
		private Button OpenButton;
		private TextBox DataTextBox;
		private Timer DataTimer;
		private TGps_Reader Reader;
		private StringBuilder Received = new StringBuilder();

		private void InitializeComponent()
		{
			this.Components = new System.ComponentModel.Container();
			this.PortComboBox = new ComboBox();
			this.OpenButton = new Button();
			this.DataTextBox = new TextBox();
			this.DataTimer = System.ComponentModel.TimerHelper.Create(new Timer(), this.Components);
			System.ComponentModel.ControlHelper.SuspendLayout(this);
			// 'PortComboBox'
			System.ComponentModel.ComboBox_ObjectCollectionHelper.AddRange(this.PortComboBox.Items, System.IO.Ports.SerialPort.GetPortNames());
			this.PortComboBox.Location = new Point(6, 6);
			System.ComponentModel.ControlHelper.set_Name(this.PortComboBox, "PortComboBox");
			this.PortComboBox.Size = new Size(150, 22);
			System.ComponentModel.ControlHelper.set_TabIndex(this.PortComboBox, 0);
			// 'OpenButton'
			this.OpenButton.Location = new Point(162, 6);
			System.ComponentModel.ControlHelper.set_Name(this.OpenButton, "OpenButton");
			this.OpenButton.Size = new Size(72, 24);
			System.ComponentModel.ControlHelper.set_TabIndex(this.OpenButton, 1);
			this.OpenButton.Text = "Open";
			this.OpenButton.Click += new EventHandler(this.OpenButton_Click);
			// 'DataTextBox'
			this.DataTextBox.Location = new Point(6, 36);
			this.DataTextBox.Multiline = true;
			System.ComponentModel.ControlHelper.set_Name(this.DataTextBox, "DataTextBox");
			this.DataTextBox.ScrollBars = ScrollBars.Vertical;
			this.DataTextBox.Size = new Size(228, 248);
			System.ComponentModel.ControlHelper.set_TabIndex(this.DataTextBox, 2);
			this.DataTextBox.Text = "";
			// 'DataTimer'
			this.DataTimer.Interval = 500;
			this.DataTimer.Tick += new EventHandler(this.DataTimer_Tick);
			// 'TfGPSAppMain'
			this.ClientSize = new Size(240, 290);
			this.Controls.Add(this.DataTextBox);
			this.Controls.Add(this.OpenButton);
			this.Controls.Add(this.PortComboBox);
			System.ComponentModel.ControlHelper.set_Name(this, "TfGPSAppMain");
			this.Text = "GPS";
			System.ComponentModel.ControlHelper.ResumeLayout(this, false);
		}

		/// <summary>
		/// Opens the chosen or typed port, or closes it again; the timer runs while it is open.
		/// </summary>
		private void OpenButton_Click(object sender, EventArgs e)
		{
			if (this.DataTimer.Enabled)
			{
				this.Reader.Close();
				this.DataTimer.Enabled = false;
				this.OpenButton.Text = "Open";
				return;
			}
			try
			{
				this.Reader.Open(this.PortComboBox.Text);
			}
			catch (Exception Error)
			{
				// A port that cannot be opened is reported on the form.
				this.DataTextBox.Text = Error.Message;
				return;
			}
			this.DataTimer.Enabled = true;
			this.OpenButton.Text = "Close";
		}

		/// <summary>
		/// Raised on the reader's thread: the text waits there until the timer moves it.
		/// </summary>
		private void Reader_DataReceived(string Data)
		{
			lock (this.Received)
			{
				this.Received.Append(Data).Append("\r\n");
			}
		}

		private void DataTimer_Tick(object sender, EventArgs e)
		{
			lock (this.Received)
			{
				this.DataTextBox.AppendText(this.Received.ToString());
				this.Received.Length = 0;
			}
		}

		protected override void Dispose(bool Disposing)
		{
			if (Disposing)
			{
				if (Components != null)
				{
					Components.Dispose();
				}
				this.DataTimer.Dispose();
				this.Reader.Close();
			}
			base.Dispose(Disposing);
		}

		public TfGPSAppMain() : base()
		{
			this.InitializeComponent();
			this.Reader = new TGps_Reader();
			this.Reader.DataReceived += new DataReceivedEventHandler(this.Reader_DataReceived);
		}
	}
}
