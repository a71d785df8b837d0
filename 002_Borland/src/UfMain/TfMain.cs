/*
 * Lets the user pick a port, opens it as a read-only stream, and hands each line read on a
 * background thread to a NEMAProtocol interpreter through BeginInvoke, so Parse and every event
 * handler below run on the form's thread and can write to labels directly. The constructor builds
 * the controls and then subscribes one handler per interpreter event, each of which rewrites one
 * label. Each click of Open closes the stream opened before it, so the earlier reader thread ends
 * once a read from the closed stream fails.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Borland.Delphi;
using UNEMA_Util;

namespace UfMain
{
	/// <summary>
	/// Main form: the port of the GPS receiver, and labels that show what the NMEA interpreter
	/// reports of the sentences read from it.
	/// </summary>
	[TUnitName("UfMain")]
	public class TfMain : Form
	{
		private System.ComponentModel.Container Components;
		private ComboBox PortComboBox;
		private Button OpenButton;
		private Label StatusLabel;
		private Label PositionLabel;
		private Label DateTimeLabel;
		private Label SpeedLabel;
		private Label SpeedLimitLabel;
		private Label BearingLabel;
		private Label FixLabel;
		private Label SatelliteLabel;
		private Label HDOPLabel;
		private Label VDOPLabel;
		private Label PDOPLabel;
		/// <summary>
		/// Created in the constructor. It is reached from the form's thread only, because ReadPort
		/// posts lines to it rather than calling Parse itself.
		/// </summary>
		private NEMAProtocol Protocol;
		/// <summary>
		/// Null until the first click of Open, then replaced on each click; Dispose closes the
		/// latest one.
		/// </summary>
		private FileStream Port;

		private void InitializeComponent()
		{
			this.Components = new System.ComponentModel.Container();
			this.PortComboBox = new ComboBox();
			this.OpenButton = new Button();
			this.StatusLabel = new Label();
			this.PositionLabel = new Label();
			this.DateTimeLabel = new Label();
			this.SpeedLabel = new Label();
			this.SpeedLimitLabel = new Label();
			this.BearingLabel = new Label();
			this.FixLabel = new Label();
			this.SatelliteLabel = new Label();
			this.HDOPLabel = new Label();
			this.VDOPLabel = new Label();
			this.PDOPLabel = new Label();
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
			// 'StatusLabel'
			this.StatusLabel.Location = new Point(6, 36);
			System.ComponentModel.ControlHelper.set_Name(this.StatusLabel, "StatusLabel");
			this.StatusLabel.Size = new Size(228, 20);
			System.ComponentModel.ControlHelper.set_TabIndex(this.StatusLabel, 2);
			this.StatusLabel.Text = "";
			// 'PositionLabel'
			this.PositionLabel.Location = new Point(6, 58);
			System.ComponentModel.ControlHelper.set_Name(this.PositionLabel, "PositionLabel");
			this.PositionLabel.Size = new Size(228, 20);
			System.ComponentModel.ControlHelper.set_TabIndex(this.PositionLabel, 3);
			this.PositionLabel.Text = "Position:";
			// 'DateTimeLabel'
			this.DateTimeLabel.Location = new Point(6, 80);
			System.ComponentModel.ControlHelper.set_Name(this.DateTimeLabel, "DateTimeLabel");
			this.DateTimeLabel.Size = new Size(228, 20);
			System.ComponentModel.ControlHelper.set_TabIndex(this.DateTimeLabel, 4);
			this.DateTimeLabel.Text = "Date and time:";
			// 'SpeedLabel'
			this.SpeedLabel.Location = new Point(6, 102);
			System.ComponentModel.ControlHelper.set_Name(this.SpeedLabel, "SpeedLabel");
			this.SpeedLabel.Size = new Size(228, 20);
			System.ComponentModel.ControlHelper.set_TabIndex(this.SpeedLabel, 5);
			this.SpeedLabel.Text = "Speed:";
			// 'SpeedLimitLabel'
			this.SpeedLimitLabel.Location = new Point(6, 124);
			System.ComponentModel.ControlHelper.set_Name(this.SpeedLimitLabel, "SpeedLimitLabel");
			this.SpeedLimitLabel.Size = new Size(228, 20);
			System.ComponentModel.ControlHelper.set_TabIndex(this.SpeedLimitLabel, 6);
			this.SpeedLimitLabel.Text = "";
			// 'BearingLabel'
			this.BearingLabel.Location = new Point(6, 146);
			System.ComponentModel.ControlHelper.set_Name(this.BearingLabel, "BearingLabel");
			this.BearingLabel.Size = new Size(228, 20);
			System.ComponentModel.ControlHelper.set_TabIndex(this.BearingLabel, 7);
			this.BearingLabel.Text = "Bearing:";
			// 'FixLabel'
			this.FixLabel.Location = new Point(6, 168);
			System.ComponentModel.ControlHelper.set_Name(this.FixLabel, "FixLabel");
			this.FixLabel.Size = new Size(228, 20);
			System.ComponentModel.ControlHelper.set_TabIndex(this.FixLabel, 8);
			this.FixLabel.Text = "Fix:";
			// 'SatelliteLabel'
			this.SatelliteLabel.Location = new Point(6, 190);
			System.ComponentModel.ControlHelper.set_Name(this.SatelliteLabel, "SatelliteLabel");
			this.SatelliteLabel.Size = new Size(228, 20);
			System.ComponentModel.ControlHelper.set_TabIndex(this.SatelliteLabel, 9);
			this.SatelliteLabel.Text = "Satellite:";
			// 'HDOPLabel'
			this.HDOPLabel.Location = new Point(6, 212);
			System.ComponentModel.ControlHelper.set_Name(this.HDOPLabel, "HDOPLabel");
			this.HDOPLabel.Size = new Size(228, 20);
			System.ComponentModel.ControlHelper.set_TabIndex(this.HDOPLabel, 10);
			this.HDOPLabel.Text = "HDOP:";
			// 'VDOPLabel'
			this.VDOPLabel.Location = new Point(6, 234);
			System.ComponentModel.ControlHelper.set_Name(this.VDOPLabel, "VDOPLabel");
			this.VDOPLabel.Size = new Size(228, 20);
			System.ComponentModel.ControlHelper.set_TabIndex(this.VDOPLabel, 11);
			this.VDOPLabel.Text = "VDOP:";
			// 'PDOPLabel'
			this.PDOPLabel.Location = new Point(6, 256);
			System.ComponentModel.ControlHelper.set_Name(this.PDOPLabel, "PDOPLabel");
			this.PDOPLabel.Size = new Size(228, 20);
			System.ComponentModel.ControlHelper.set_TabIndex(this.PDOPLabel, 12);
			this.PDOPLabel.Text = "PDOP:";
			// 'TfMain'
			this.ClientSize = new Size(240, 282);
			this.Controls.Add(this.PDOPLabel);
			this.Controls.Add(this.VDOPLabel);
			this.Controls.Add(this.HDOPLabel);
			this.Controls.Add(this.SatelliteLabel);
			this.Controls.Add(this.FixLabel);
			this.Controls.Add(this.BearingLabel);
			this.Controls.Add(this.SpeedLimitLabel);
			this.Controls.Add(this.SpeedLabel);
			this.Controls.Add(this.DateTimeLabel);
			this.Controls.Add(this.PositionLabel);
			this.Controls.Add(this.StatusLabel);
			this.Controls.Add(this.OpenButton);
			this.Controls.Add(this.PortComboBox);
			System.ComponentModel.ControlHelper.set_Name(this, "TfMain");
			this.Text = "GPS";
			System.ComponentModel.ControlHelper.ResumeLayout(this, false);
		}

		private void OpenButton_Click(object sender, EventArgs e)
		{
			// Closing the old stream first stops two reader threads from feeding the same
			// interpreter at once.
			if (this.Port != null)
			{
				this.Port.Close();
			}
			try
			{
				this.Port = new FileStream(this.PortComboBox.Text, FileMode.Open, FileAccess.Read);
			}
			catch (Exception Error)
			{
				// A port that cannot be opened is reported on the form.
				this.StatusLabel.Text = Error.Message;
				return;
			}
			this.StatusLabel.Text = "Reading " + this.PortComboBox.Text;
			// The StreamReader reaches the thread as its start argument, so each thread reads only
			// the stream it was started with.
			Thread Reader = new Thread(this.ReadPort);
			// A background thread does not keep the process alive after the form closes, even
			// while ReadLine is blocked.
			Reader.IsBackground = true;
			Reader.Start(new StreamReader(this.Port));
		}

		/// <summary>
		/// Runs off the form's thread: each line read goes to the interpreter on the form's thread,
		/// until the port ends or is closed.
		/// </summary>
		private void ReadPort(object Reader)
		{
			try
			{
				string Line;
				while ((Line = ((StreamReader)Reader).ReadLine()) != null)
				{
					// BeginInvoke queues the call without waiting for it, so Parse runs on the
					// form's thread in the order the lines arrived.
					this.BeginInvoke(new Action<string>(this.Protocol.Parse), Line);
				}
			}
			catch (Exception)
			{
				// The port was closed, or the form is gone: reading ends.
			}
		}

		private void Protocol_PositionReceived(string Latitude, string Longitude)
		{
			this.PositionLabel.Text = "Position: " + Latitude + " " + Longitude;
		}

		private void Protocol_DateTimeChanged(DateTime Value)
		{
			// The interpreter builds this value with AdjustToUniversal, so the " UTC" suffix
			// matches it.
			this.DateTimeLabel.Text = "Date and time: " + Value.ToString("yyyy-MM-dd HH:mm:ss") + " UTC";
		}

		private void Protocol_SpeedReceived(double Speed)
		{
			// The speed is joined with the current culture's number format, so 12.5 may show as
			// "12,5".
			this.SpeedLabel.Text = "Speed: " + Speed + " knots";
			// The interpreter raises SpeedLimitReached right after SpeedReceived for the same
			// sentence, so the warning lasts only while the latest speed is over the limit: 60
			// knots clears it and sets it again, 40 knots just clears it.
			this.SpeedLimitLabel.Text = "";
		}

		private void Protocol_SpeedLimitReached()
		{
			this.SpeedLimitLabel.Text = "Speed limit reached!";
		}

		private void Protocol_BearingReceived(double Bearing)
		{
			this.BearingLabel.Text = "Bearing: " + Bearing + "°";
		}

		private void Protocol_FixObtained()
		{
			this.FixLabel.Text = "Fix: obtained";
		}

		private void Protocol_FixLost()
		{
			this.FixLabel.Text = "Fix: lost";
		}

		private void Protocol_SatelliteReceived(int PseudoRandomCode, int Azimuth, int Elevation, int SignalToNoiseRatio)
		{
			// A $GPGSV sentence raises this once for each satellite, so the label keeps only the
			// last satellite of the latest sentence.
			this.SatelliteLabel.Text = "Satellite " + PseudoRandomCode + ": az. " + Azimuth + "°, elev. " + Elevation + "°, SNR " + SignalToNoiseRatio;
		}

		private void Protocol_HDOPReceived(double Value)
		{
			this.HDOPLabel.Text = "HDOP: " + Value;
		}

		private void Protocol_VDOPReceived(double Value)
		{
			this.VDOPLabel.Text = "VDOP: " + Value;
		}

		private void Protocol_PDOPReceived(double Value)
		{
			this.PDOPLabel.Text = "PDOP: " + Value;
		}

		protected override void Dispose(bool Disposing)
		{
			if (Disposing)
			{
				if (Components != null)
				{
					Components.Dispose();
				}
				if (Port != null)
				{
					// Closing the stream here makes the reader thread's next read fail, which ends
					// it.
					Port.Close();
				}
			}
			base.Dispose(Disposing);
		}

		public TfMain() : base()
		{
			// The controls must exist before any handler is attached, because every handler writes
			// to a label.
			this.InitializeComponent();
			this.Protocol = new NEMAProtocol();
			this.Protocol.PositionReceived += new PositionReceivedEventHandler(this.Protocol_PositionReceived);
			this.Protocol.DateTimeChanged += new DateTimeChangedEventHandler(this.Protocol_DateTimeChanged);
			this.Protocol.SpeedReceived += new SpeedReceivedEventHandler(this.Protocol_SpeedReceived);
			this.Protocol.SpeedLimitReached += new SpeedLimitReachedEventHandler(this.Protocol_SpeedLimitReached);
			this.Protocol.BearingReceived += new BearingReceivedEventHandler(this.Protocol_BearingReceived);
			this.Protocol.FixObtained += new FixObtainedEventHandler(this.Protocol_FixObtained);
			this.Protocol.FixLost += new FixLostEventHandler(this.Protocol_FixLost);
			this.Protocol.SatelliteReceived += new SatelliteReceivedEventHandler(this.Protocol_SatelliteReceived);
			this.Protocol.HDOPReceived += new HDOPReceivedEventHandler(this.Protocol_HDOPReceived);
			this.Protocol.VDOPReceived += new VDOPReceivedEventHandler(this.Protocol_VDOPReceived);
			this.Protocol.PDOPReceived += new PDOPReceivedEventHandler(this.Protocol_PDOPReceived);
		}
	}
}
