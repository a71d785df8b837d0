/*
 * Tests TGps_Reader, which reads a port and raises DataReceived once for each line without its
 * line break, and the TfGPSAppMain form that shows that data. The constructor writes two lines to
 * a temporary file that each test opens as the port, and Dispose deletes it. The handlers lock or
 * use Interlocked because DataReceived may be raised on a thread other than the one polling in
 * FormPump.Until.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using UfGPSAppMain;
using UGPS_Utils;
using Xunit;

public class GpsReaderTests : IDisposable
{
    readonly string Port = Path.GetTempFileName();

    public GpsReaderTests()
    {
        // The second line is truncated, so the reader has to pass lines on whatever their content.
        File.WriteAllText(Port, "$GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1*39\r\n$GPRMC,123519,A,4807.038,N*6A\r\n");
    }

    public void Dispose()
    {
        File.Delete(Port);
    }

    [Fact]
    public void RaisesEachLineOfThePort()
    {
        List<string> received = new List<string>();
        TGps_Reader reader = new TGps_Reader();
        reader.DataReceived += data => { lock (received) received.Add(data); };
        reader.Open(Port);
        FormPump.Until(() => { lock (received) return received.Count == 2; });
        reader.Close();
        Assert.Equal(new[] { "$GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1*39", "$GPRMC,123519,A,4807.038,N*6A" }, received);
    }

    [Fact]
    public void RaisesNothingAfterClose()
    {
        // /dev/urandom never ends, and holds a line break now and then.
        int count = 0;
        TGps_Reader reader = new TGps_Reader();
        reader.DataReceived += data => Interlocked.Increment(ref count);
        reader.Open("/dev/urandom");
        FormPump.Until(() => count > 0);
        reader.Close();
        // The first pause lets lines already being delivered arrive before sampling. The next 300
        // ms must then add nothing.
        Thread.Sleep(100);
        int closed = count;
        Thread.Sleep(300);
        Assert.NotEqual(0, closed);
        Assert.Equal(closed, count);
    }

    [Fact]
    public void TheFormShowsTheDataUntilClosed()
    {
        Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(CEGPSApp01.Units.CEGPSApp01).TypeHandle);
        using (TfGPSAppMain form = new TfGPSAppMain())
        {
            form.Show();
            TextBox data = form.Controls.OfType<TextBox>().Single();
            Button open = form.Controls.OfType<Button>().Single();
            form.Controls.OfType<ComboBox>().Single().Text = Port;
            open.PerformClick();
            FormPump.Until(() => data.Text.Contains("4807.038"));
            // The text equals the file exactly, so each line is shown followed by its CRLF.
            Assert.Equal(File.ReadAllText(Port), data.Text);
            Assert.Equal("Close", open.Text);
            open.PerformClick();
            Assert.Equal("Open", open.Text);
            form.Controls.OfType<ComboBox>().Single().Text = "/nonexistent/port";
            open.PerformClick();
            // A failed open writes an error naming the port into the text box and leaves the
            // button on "Open".
            Assert.Contains("/nonexistent/port", data.Text);
            Assert.Equal("Open", open.Text);
        }
    }
}
