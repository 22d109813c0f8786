using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// Windows laid over the screen: the laser pointer of the slide show and the tiled full
    /// screen of several mirror windows. MirrorFormsMgr lays out MirrorForms, which cannot be made
    /// under Mono (their content and toolbar forms hold WPF windows), so its layout is followed
    /// through the code.
    /// </summary>
    [Collection(ScreenCollection.Name)]
    public class LayoutTests
    {
        private static Color DotAt(LaserLightForm light, int x, int y)
        {
            using (Bitmap shown = light.GetBufferedBitmap())
            {
                return shown.GetPixel(x, y);
            }
        }

        /// <summary>
        /// Shown over the slide show (as PPTHelper.ShowLight shows it; ShowLight itself goes
        /// through AppMainForm), the laser form draws a red dot where the phone moves it and
        /// leaves the rest clear; closing it lets the next show make a new one.
        /// </summary>
        [Fact]
        public void LaserPointerDrawsDotWherePhoneMovesIt()
        {
            LaserLightForm light = LaserLightForm.Instance;
            light.Bounds = new Rectangle(0, 0, 320, 240);
            light.Show();

            PPTHelper.MoveLight(100, 50);
            Assert.Equal(Color.Red.ToArgb(), DotAt(light, 100, 50).ToArgb());
            PPTHelper.MoveLight(200, 120);
            Assert.Equal(Color.Red.ToArgb(), DotAt(light, 200, 120).ToArgb());
            Assert.Equal(0, DotAt(light, 100, 50).A);

            light.DoClose();
            Assert.NotSame(light, LaserLightForm.Instance);
            LaserLightForm.Instance.DoClose();
        }

        /// <summary>
        /// The full-screen layout form covers the screen and splits it in halves for two windows,
        /// two quarters over a half for three and quarters for four; each window keeps its aspect
        /// ratio, fills its cell one way and is centred the other. Escape leaves the layout, and on
        /// exit the program closes it (CloseForm) although the user cannot.
        /// </summary>
        [Fact]
        public void FullscreenLayoutTilesTwoToFourWindows()
        {
            FullscreenLayoutForm.ShowForm();
            var host = FullscreenLayoutForm.Instance;
            try
            {
                Rectangle b = host.Bounds;
                Assert.Equal(Screen.FromControl(host).Bounds, b);
                int w = b.Width / 2, h = b.Height / 2;
                var portrait = new Size(1080, 1920);
                var landscape = new Size(1920, 1080);
                var cells = new[]
                {
                    new[] { new Rectangle(b.X, b.Y, w, b.Height), new Rectangle(b.X + w, b.Y, w, b.Height) },
                    new[] { new Rectangle(b.X, b.Y, w, h), new Rectangle(b.X + w, b.Y, w, h), new Rectangle(b.X, b.Y + h, b.Width, h) },
                    new[] { new Rectangle(b.X, b.Y, w, h), new Rectangle(b.X + w, b.Y, w, h), new Rectangle(b.X, b.Y + h, w, h), new Rectangle(b.X + w, b.Y + h, w, h) },
                };
                foreach (Rectangle[] cell in cells)
                {
                    var sizes = new Size[cell.Length];
                    for (int i = 0; i < sizes.Length; i++)
                    {
                        sizes[i] = i % 2 == 0 ? portrait : landscape;
                    }
                    Rectangle[] bounds = FullscreenLayoutForm.GetChildrenBounds(sizes);

                    Assert.Equal(cell.Length, bounds.Length);
                    for (int i = 0; i < bounds.Length; i++)
                    {
                        Rectangle r = bounds[i], c = cell[i];
                        Assert.True(c.Contains(r), r + " outside " + c);
                        Assert.True(r.Width == c.Width || r.Height == c.Height);
                        Assert.InRange(r.Left - c.Left - (c.Right - r.Right), -1, 1);
                        Assert.InRange(r.Top - c.Top - (c.Bottom - r.Bottom), -1, 1);
                        Assert.InRange(r.Width * sizes[i].Height - r.Height * sizes[i].Width, -sizes[i].Height - sizes[i].Width, sizes[i].Height + sizes[i].Width);
                    }
                }

                ScreenTests.Raise(host, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                Assert.False(host.Visible);

                FullscreenLayoutForm.CloseForm();
                Assert.True(host.IsDisposed);
            }
            finally
            {
                if (!host.IsDisposed)
                    host.DoClose();
            }
        }
    }
}
