using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using WinForm1;
using Xunit;

// Each button of the sound player, clicked on the form that Main runs; the coredll stand-in
// reports each PlaySound call on standard error.
public class SoundPlayerTests : IDisposable
{
    /// <summary>
    /// Redirecting at the descriptor level catches output written by native code as well as by
    /// managed code.
    /// </summary>
    [DllImport("libc")] static extern int open(string path, int flags);
    [DllImport("libc")] static extern int dup(int fd);
    [DllImport("libc")] static extern int dup2(int fd, int fd2);
    [DllImport("libc")] static extern int close(int fd);

    readonly TWinForm1 Form;
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own random folder.
    /// </summary>
    readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    readonly string Wave;

    public SoundPlayerTests()
    {
        // Runs the unit's static setup before the form is built.
        TRuntimeHelpersHelper.RunClassConstructor(typeof(CEApp003.Units.CEApp003).TypeHandle);
        Form = new TWinForm1();
        Form.Show();
        Directory.CreateDirectory(Folder);
        Wave = Path.Combine(Folder, "sound.wav");
        // A RIFF/WAVE header is all the stand-in reads.
        File.WriteAllBytes(Wave, System.Text.Encoding.ASCII.GetBytes("RIFF\0\0\0\0WAVEfmt "));
        // Mono's file dialog can deadlock while it makes thumbnails of the pictures in its folder,
        // so it opens in this one, which holds none.
        OpenFileDialog dialog = (OpenFileDialog)typeof(TWinForm1).GetField("OpenFileDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        dialog.InitialDirectory = Folder;
    }

    public void Dispose()
    {
        Form.Dispose();
        Directory.Delete(Folder, true);
    }

    string Click(string button, string path)
    {
        Form.Controls.OfType<TextBox>().Single().Text = path;
        string log = Path.GetTempFileName();
        // dup keeps a copy of the real standard error so it can be restored afterwards.
        int file = open(log, 1), saved = dup(2);
        dup2(file, 2);
        try
        {
            Form.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }
        finally
        {
            // Standard error is restored before the log is read, and both duplicate descriptors
            // are closed.
            dup2(saved, 2);
            close(saved);
            close(file);
        }
        string said = File.ReadAllText(log);
        File.Delete(log);
        return said;
    }

    [Fact]
    public void PlayOncePlaysTheFileInTheBox()
    {
        Assert.Equal("PlaySound: plays once " + Wave + "\n", Click("Play Once", Wave));
    }

    [Fact]
    public void PlayLoopLoopsTheFileUntilStop()
    {
        Assert.Equal("PlaySound: loops " + Wave + "\n", Click("Play Loop", Wave));
        Assert.Equal("PlaySound: stops the loop\n", Click("Stop", Wave));
    }

    [Fact]
    public void AFileThatIsNotAWaveOrAnEmptyBoxIsRefused()
    {
        string text = Path.GetTempFileName();
        // StartsWith is used because the refusal may add more text after the path.
        Assert.StartsWith("PlaySound: refuses " + text, Click("Play Once", text));
        Assert.StartsWith("PlaySound: refuses ", Click("Play Loop", ""));
        File.Delete(text);
    }

    static IEnumerable<Control> All(Control parent)
    {
        // Recursion collects the controls nested inside panels of the dialog, not only its direct
        // children.
        return parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(All(control)));
    }

    void Browse(Action<Form> answer)
    {
        // The dialog is modal: a timer answers it, again until it has closed.
        Timer wait = new Timer { Interval = 200 };
        wait.Tick += (sender, e) =>
        {
            // The newest open form is taken to be the dialog; until it appears, the newest form is
            // the player itself and nothing is done.
            Form dialog = Application.OpenForms.Cast<Form>().Last();
            if (dialog != Form)
            {
                answer(dialog);
            }
        };
        wait.Start();
        Form.Controls.OfType<Button>().Single(b => b.Text == "Browse").PerformClick();
        // Stopped after the modal call returns, so the timer cannot answer a later dialog.
        wait.Stop();
    }

    [Fact]
    public void BrowseFillsTheBoxUnlessCancelled()
    {
        TextBox box = Form.Controls.OfType<TextBox>().Single();
        box.Text = "old";
        // A cancelled dialog leaves the box as it was.
        Browse(dialog => All(dialog).OfType<Button>().Single(b => b.Text == "Cancel").PerformClick());
        Assert.Equal("old", box.Text);
        Browse(dialog =>
        {
            // The file-name box is picked as a plain ComboBox with DropDown style, which sets it
            // apart from the dialog's other combo boxes.
            All(dialog).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = Wave;
            All(dialog).OfType<Button>().Single(b => b.Text == "Open").PerformClick();
        });
        Assert.Equal(Wave, box.Text);
    }
}
