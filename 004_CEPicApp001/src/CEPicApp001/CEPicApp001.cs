/*
 * Starts the program by running a message loop whose main window is a new TWinForm.
 */
using System.Windows.Forms;

namespace CEPicApp001
{
    static class CEPicApp001
    {
        public static void Main()
        {
            Application.Run(new UMain.TWinForm());
        }
    }
}
