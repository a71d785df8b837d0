using System;
using System.Threading;
using System.Windows.Forms;

static class FormPump
{
    /// <summary>
    /// Runs the form thread's messages, as Application.Run would, until done says so or ten
    /// seconds pass.
    /// </summary>
    public static void Until(Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }
}
