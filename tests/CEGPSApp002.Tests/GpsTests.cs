/*
 * Tests two layers of a GPS display program: NEMAProtocol, which turns single NMEA sentences into
 * typed events, and TfMain, the form that reads a port and shows what those events carry. The
 * protocol tests send sentences through Events, which records each raised event as one string in
 * the order raised, so each assertion checks both the values and their sequence. The form tests
 * write sentences to a temporary file and type its path into the combo box. They then click the
 * single button and pump messages with FormPump.Until until the expected label text appears.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Borland.Delphi;
using UfMain;
using UNEMA_Util;
using Xunit;

public class NEMAProtocolTests
{
    const string Rmc = "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A";
    const string Gsv = "$GPGSV,2,1,08,01,40,083,46,02,17,308,41,12,07,344,39,14,22,228,45*75";
    const string Gsa = "$GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1*39";

    /// <summary>
    /// Builds a fresh NEMAProtocol on each call so no state carries over between tests, subscribes
    /// to every event, then parses the sentences in the given order. Doubles are formatted with the
    /// invariant culture, so 22.4 never turns into "22,4" on a machine with another decimal
    /// separator.
    /// </summary>
    static List<string> Events(params string[] sentences)
    {
        List<string> log = new List<string>();
        NEMAProtocol protocol = new NEMAProtocol();
        protocol.PositionReceived += (latitude, longitude) => log.Add("position " + latitude + " " + longitude);
        // Kind is logged so a test can confirm the parsed time is marked as UTC.
        protocol.DateTimeChanged += value => log.Add("time " + value.ToString("yyyy-MM-dd HH:mm:ss ") + value.Kind);
        protocol.FixObtained += () => log.Add("fix obtained");
        protocol.FixLost += () => log.Add("fix lost");
        protocol.SpeedReceived += value => log.Add("speed " + value.ToString(CultureInfo.InvariantCulture));
        protocol.SpeedLimitReached += () => log.Add("speed limit");
        protocol.BearingReceived += value => log.Add("bearing " + value.ToString(CultureInfo.InvariantCulture));
        protocol.SatelliteReceived += (code, azimuth, elevation, ratio) => log.Add(string.Format("satellite {0} {1} {2} {3}", code, azimuth, elevation, ratio));
        protocol.PDOPReceived += value => log.Add("pdop " + value.ToString(CultureInfo.InvariantCulture));
        protocol.HDOPReceived += value => log.Add("hdop " + value.ToString(CultureInfo.InvariantCulture));
        protocol.VDOPReceived += value => log.Add("vdop " + value.ToString(CultureInfo.InvariantCulture));
        foreach (string sentence in sentences)
        {
            protocol.Parse(sentence);
        }
        return log;
    }

    [Fact]
    public void RmcGivesTimeFixPositionSpeedAndBearing()
    {
        // Time 123519 and date 230394 give 12:35:19 on 1994-03-23, status A gives "fix obtained",
        // and the position keeps degrees and minutes as sent, so 4807.038,N becomes 48°07.038'N.
        Assert.Equal(new[] { "time 1994-03-23 12:35:19 Utc", "fix obtained", "position 48°07.038'N 011°31.000'E", "speed 22.4", "bearing 84.4" },
            Events(Rmc));
    }

    [Fact]
    public void RmcOverTheSpeedLimitWithoutAFix()
    {
        // Status V gives "fix lost" and date 130998 gives 1998. At 65, "speed limit" follows the
        // speed event, while 22.4 in the test above raises no limit event.
        Assert.Equal(new[] { "time 1998-09-13 08:18:36 Utc", "fix lost", "position 37°51.65'S 145°07.36'E", "speed 65", "speed limit", "bearing 360" },
            Events("$GPRMC,081836,V,3751.65,S,14507.36,E,065.0,360.0,130998,011.3,E*76"));
    }

    /// <summary>
    /// Each satellite group is sent as number, elevation, azimuth, SNR, but it is logged as code,
    /// azimuth, elevation, ratio, so 01,40,083,46 becomes "1 83 40 46". The two GSV sentences give
    /// four satellites and one satellite.
    /// </summary>
    [Fact]
    public void GsvGivesEachSatelliteWithAllItsFields()
    {
        // Satellite 21 has no signal-to-noise ratio.
        Assert.Equal(new[] { "satellite 1 83 40 46", "satellite 2 308 17 41", "satellite 12 344 7 39", "satellite 14 228 22 45", "satellite 18 51 58 43" },
            Events(Gsv, "$GPGSV,2,2,08,18,58,051,43,21,33,172,*71"));
    }

    [Fact]
    public void GsaGivesTheDilutionsOfPrecision()
    {
        // The last three GSA fields, 2.5, 1.3 and 2.1, are raised as PDOP, HDOP and VDOP in that
        // order.
        Assert.Equal(new[] { "pdop 2.5", "hdop 1.3", "vdop 2.1" }, Events(Gsa));
    }

    [Fact]
    public void WrongOrMissingChecksumsAndEmptyFieldsRaiseNothing()
    {
        // A changed checksum, a sentence cut off before its checksum, and a GSV whose data was
        // changed under an unchanged checksum must each be dropped whole. RMC and GSA sentences
        // whose data fields are all empty raise nothing either.
        Assert.Empty(Events(Rmc.Replace("*6A", "*6B"), Rmc.Substring(0, Rmc.Length - 3), Gsv.Replace(",45*", ",44*"),
            "$GPRMC,,,,,,,,,,,,*4B", "$GPGSA,A,1,,,,,,,,,,,,,,,*1E"));
    }
}

public class TfMainTests : IDisposable
{
    readonly TfMain Form;

    public TfMainTests()
    {
        // Runs the class constructor of the program unit's type before TfMain is built, so its
        // static setup has happened first.
        TRuntimeHelpersHelper.RunClassConstructor(typeof(CEGPSApp002.Units.CEGPSApp002).TypeHandle);
        Form = new TfMain();
        Form.Show();
    }

    public void Dispose()
    {
        Form.Dispose();
    }

    string Shown()
    {
        // Joins every label's text with newlines so one Contains call can search the whole
        // display.
        return string.Join("\n", Form.Controls.OfType<Label>().Select(label => label.Text));
    }

    void Open(string port)
    {
        // Single throws if the form has more than one combo box or button, so these helpers depend
        // on that layout.
        Form.Controls.OfType<ComboBox>().Single().Text = port;
        Form.Controls.OfType<Button>().Single().PerformClick();
    }

    [Fact]
    public void ShowsWhatThePortSends()
    {
        string port = Path.GetTempFileName();
        File.WriteAllText(port, "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A\r\n"
            + "$GPGSV,2,1,08,01,40,083,46,02,17,308,41,12,07,344,39,14,22,228,45*75\r\n"
            + "$GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1*39\r\n");
        Open(port);
        // Waits for PDOP because GSA is the last line in the file. If it never appears, Until
        // gives up after ten seconds and the checks below fail.
        FormPump.Until(() => Shown().Contains("PDOP: 2.5"));
        string shown = Shown();
        File.Delete(port);
        foreach (string value in new[] { "48°07.038'N 011°31.000'E", "1994-03-23 12:35:19 UTC", "Speed: 22.4 knots", "Bearing: 84.4°",
            "Fix: obtained", "Satellite 14: az. 228°, elev. 22°, SNR 45", "HDOP: 1.3", "VDOP: 2.1", "PDOP: 2.5" })
        {
            Assert.Contains(value, shown);
        }
    }

    [Fact]
    public void APortThatDoesNotExistShowsTheError()
    {
        // A port that cannot be opened must be reported in a label that names it, and the form
        // must stay visible.
        Open("/nonexistent/port");
        Assert.Contains("/nonexistent/port", Shown());
        Assert.True(Form.Visible);
    }
}
