using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// Screenshot of a mirror window. MirrorContentForm.Screenshot takes the render window's
    /// image with ScreenshotHelper, saves it under ScreenshotHelper's name in the chosen format or
    /// puts it on the clipboard; that form holds WPF windows, so the save is followed through the
    /// code and the helper is tested here.
    /// </summary>
    [Collection(ScreenCollection.Name)]
    public class ScreenshotTests
    {
        /// <summary>
        /// The image holds the window's pixels at the window's size, and the file it goes to is
        /// in the output folder, named by the time of the shot, with the chosen format's extension.
        /// </summary>
        [Fact]
        public void ScreenshotTakesWindowAndNamesFileByTimeInChosenFormat()
        {
            using (var window = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(200, 150, 160, 120), BackColor = Color.Red })
            {
                window.Show();
                ScreenTests.PumpUntil(() => false, 300);
                using (Bitmap shot = ScreenshotHelper.GetWindowImage(window.Handle))
                {
                    Assert.Equal(window.Size, shot.Size);
                    Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(80, 60).ToArgb());
                }
            }

            string outputDir = AppSettings.OutputDir;
            string format = AppSettings.OutputImageFileFormat;
            try
            {
                AppSettings.OutputDir = Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar);
                AppSettings.OutputImageFileFormat = "JPG";
                DateTime before = DateTime.Now.AddSeconds(-1);
                string path = ScreenshotHelper.GetOutputFilePath();

                Assert.Equal(AppSettings.OutputDir, Path.GetDirectoryName(path));
                Assert.Equal(".jpg", Path.GetExtension(path));
                DateTime taken = DateTime.ParseExact(Path.GetFileNameWithoutExtension(path), "yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
                Assert.InRange(taken, before, DateTime.Now);
            }
            finally
            {
                AppSettings.OutputDir = outputDir;
                AppSettings.OutputImageFileFormat = format;
            }
        }
    }
}
