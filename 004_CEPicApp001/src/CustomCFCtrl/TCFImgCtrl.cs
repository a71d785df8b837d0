using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CustomCFCtrl
{
	/// <summary>
	/// Image control: shows the bitmap file that PictureFileName names. A name without a folder is
	/// found beside the program, since a Windows CE program has no current folder.
	/// </summary>
	public class TCFImgCtrl : System.Windows.Forms.Control
	{
		private bool FActive;
		private string FPictureFileName;

		public bool Active
		{
			get { return FActive; }
			set { FActive = value; }
		}

		public string PictureFileName
		{
			get { return FPictureFileName; }
			set
			{
				FPictureFileName = value;
				try
				{
					BackgroundImage = new Bitmap(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value));
				}
				catch (ArgumentException)
				{
					// A file that is missing or not a picture leaves the background showing.
					BackgroundImage = null;
				}
			}
		}
	}
}
