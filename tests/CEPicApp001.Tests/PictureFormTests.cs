/*
 * Tests the TCFImgCtrl image control, both inside the program's TWinForm and on its own.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using CustomCFCtrl;
using UMain;
using Xunit;

public class PictureFormTests
{
    [Fact]
    public void TheImageControlHoldsTheBitmapBesideTheProgram()
    {
        using (TWinForm form = new TWinForm())
        using (Bitmap file = new Bitmap(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TEST.bmp")))
        {
            // The form must have loaded TEST.bmp from the output directory. It is matched by size
            // and by one pixel at (90, 64).
            Bitmap shown = (Bitmap)form.Controls.OfType<TCFImgCtrl>().Single().BackgroundImage;
            Assert.Equal(file.Size, shown.Size);
            Assert.Equal(file.GetPixel(90, 64), shown.GetPixel(90, 64));
        }
    }

    [Fact]
    public void AMissingFileLeavesTheBackground()
    {
        TCFImgCtrl control = new TCFImgCtrl();
        // A missing file leaves no image, but the control still keeps the name it was given.
        control.PictureFileName = "missing.bmp";
        Assert.Null(control.BackgroundImage);
        Assert.Equal("missing.bmp", control.PictureFileName);
    }
}
