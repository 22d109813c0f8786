using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Operation;
using Xunit;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// The whiteboard over a mirror window: strokes drawn with the mouse on WhiteBoardForm, its
    /// undo history, and the tool panel beside the toolbar with the pen palette it opens.
    /// </summary>
    public class WhiteBoardTests
    {
        /// <summary>
        /// Delivers a mouse event through the form's own handler, as Windows would.
        /// </summary>
        private static void Mouse(Form form, string handler, int x, int y)
        {
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        private static void Stroke(WhiteBoardForm board, params Point[] points)
        {
            Mouse(board, "OnMouseDown", points[0].X, points[0].Y);
            foreach (Point p in points.Skip(1))
            {
                Mouse(board, "OnMouseMove", p.X, p.Y);
            }
            Mouse(board, "OnMouseUp", points.Last().X, points.Last().Y);
        }

        private static void Click(Form form, int x, int y)
        {
            Mouse(form, "OnMouseDown", x, y);
            Mouse(form, "OnMouseUp", x, y);
        }

        private static Color PixelAt(WhiteBoardForm board, int x, int y)
        {
            using (Bitmap bitmap = board.GetBufferedBitmap())
            {
                return bitmap.GetPixel(x, y);
            }
        }

        private static bool Near(Color expected, Color actual)
        {
            return actual.A > 200 && System.Math.Abs(expected.R - actual.R) < 60
                && System.Math.Abs(expected.G - actual.G) < 60 && System.Math.Abs(expected.B - actual.B) < 60;
        }

        private static WhiteBoardForm ShowBoard()
        {
            var board = new WhiteBoardForm { Bounds = new Rectangle(100, 100, 300, 200) };
            board.Show();
            return board;
        }

        /// <summary>
        /// Each drag is one red stroke and one undo step, a loop that ends where it began too; a
        /// click alone draws nothing; clearing is undone stroke by stroke.
        /// </summary>
        [Fact]
        public void DrawUndoRedoAndClear()
        {
            using (var board = ShowBoard())
            {
                Stroke(board, new Point(20, 50), new Point(80, 50), new Point(140, 50));
                Stroke(board, new Point(20, 150), new Point(80, 150), new Point(140, 150), new Point(80, 180), new Point(20, 150));
                Click(board, 200, 100);
                Assert.Equal(2, board.ElementsCount);
                Assert.True(Near(Color.Red, PixelAt(board, 80, 50)));
                Assert.True(Near(Color.Red, PixelAt(board, 80, 150)));

                board.Undo();
                Assert.Equal(1, board.ElementsCount);
                Assert.False(Near(Color.Red, PixelAt(board, 80, 150)));
                board.Redo();
                Assert.True(Near(Color.Red, PixelAt(board, 80, 150)));

                board.RemoveAllElements(true);
                Assert.Equal(0, board.ElementsCount);
                Assert.False(Near(Color.Red, PixelAt(board, 80, 50)));
                board.Undo();
                Assert.Equal(1, board.ElementsCount);
                Assert.True(board.CanUndo);
            }
        }

        /// <summary>
        /// The panel's colour button opens the palette, whose blue swatch colours the next stroke
        /// only; the panel's clear and undo buttons act on the whiteboard.
        /// </summary>
        [Fact]
        public void PanelPicksPenColourClearsAndUndoes()
        {
            using (var board = ShowBoard())
            using (var panel = new WhiteBoardOperForm { Location = new Point(420, 100) })
            {
                panel.Show();
                panel.WhiteBoard = board;
                Stroke(board, new Point(20, 50), new Point(140, 50));

                // Portrait panel: colour, undo and clear buttons centred at 24, 60 and 96 of 120.
                Click(panel, panel.Width / 2, panel.Height * 24 / 120);
                var palette = panel.OwnedForms.OfType<WhiteBoardColorForm>().Single();
                Assert.True(palette.Visible);
                // Blue is the fourth swatch, centred at 115 of 212.
                Mouse(palette, "OnMouseClick", palette.Width / 2, palette.Height * 115 / 212);
                Assert.False(palette.Visible);

                Stroke(board, new Point(20, 150), new Point(140, 150));
                Assert.True(Near(Color.Red, PixelAt(board, 80, 50)));
                Assert.True(Near(Color.Blue, PixelAt(board, 80, 150)));

                Click(panel, panel.Width / 2, panel.Height * 96 / 120);
                Assert.Equal(0, board.ElementsCount);
                Click(panel, panel.Width / 2, panel.Height * 60 / 120);
                Assert.Equal(1, board.ElementsCount);
                Assert.True(Near(Color.Blue, PixelAt(board, 80, 150)));
            }
        }
    }
}
