/*
 * A drawn drop-down selector that shows the selected entry's image, text and an arrow, with its
 * choices held in a context menu. AddItem appends to two parallel collections at once, the items
 * tuple list (text, normal image, hover image, tag) and the menu entries, so that index i refers
 * to the same choice in both. Clicking the control opens the menu below it with the current choice
 * hidden. Picking an entry finds its index by tag and sets SelectedIndex, which repaints the
 * control and raises SelectedIndexChanged. Hover and press state only affect which arrow image
 * OnPaint draws.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class CustomComboBox : UserControl
    {
        private static readonly int hPadding = DpiHelper.GetScaledValue(20, ScaleXY.X);
        private static readonly int spacing = DpiHelper.GetScaledValue(16, ScaleXY.X);
        private static readonly Size arrowSize = DpiHelper.GetScaledSize(8, 8);

        private static Brush textBrush = new SolidBrush(Color.FromArgb(13, 131, 251));
        private static Pen borderPen = new Pen(Color.FromArgb(227, 233, 238));

        /// <summary>
        /// Holds one tuple per choice in insertion order, and its positions must match
        /// meuDropdown.Items.
        /// </summary>
        private List<Tuple<string, Image, Image, object>> items = new List<Tuple<string, Image, Image, object>>();
        private Size imageSize = DpiHelper.GetScaledSize(16, 16);
        /// <summary>
        /// A value of -1 means no choice is selected, and OnPaint then draws only the frame and the
        /// arrow.
        /// </summary>
        private int selectedIndex = -1;
        private bool isMouseOn;
        private bool isMouseDown;

        public int SelectedIndex
        {
            get => selectedIndex;
            // There is no range check, and an out-of-range value simply draws no entry.
            set
            {
                if (selectedIndex != value)
                {
                    selectedIndex = value;
                    Invalidate();
                    // The event is raised only when the value actually changes, so setting the
                    // same index twice fires nothing.
                    SelectedIndexChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The event starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event EventHandler SelectedIndexChanged = (a, d) => { };
        private bool IsMouseOn
        {
            get => isMouseOn;
            set
            {
                if (isMouseOn != value)
                {
                    isMouseOn = value;
                    Invalidate();
                }
            }
        }

        private bool IsMouseDown
        {
            get => isMouseDown;
            set
            {
                if (isMouseDown != value)
                {
                    isMouseDown = value;
                    Invalidate();
                }
            }
        }

        public CustomComboBox()
        {
            InitializeComponent();
            meuDropdown.Renderer = new GuideTypeToolStripRender();
        }

        public void AddItem(string text, Image imgNormal, Image imgHover, object tag)
        {
            items.Add(new Tuple<string, Image, Image, object>(text, imgNormal, imgHover, tag));
            var mi = new ToolStripMenuItemEx
            {
                Text = text + "     ",
                NormalImage = imgNormal,
                HoverImage = imgHover,
                NormalForeColor = Color.FromArgb(32, 32, 32),
                HoverForeColor = Color.FromArgb(13, 131, 251),
                Tag = tag,
                Padding = DpiHelper.GetScaledPadding(0, 6, 0, 6),
            };
            mi.Click += OnMenuItemClick;
            meuDropdown.Items.Add(mi);
        }

        public void ClearItem()
        {
            // The old menu entries are cleared along with the list, which keeps the two
            // collections aligned. selectedIndex is left as it is, and OnPaint's range check draws
            // no entry until an index is valid again.
            items = new List<Tuple<string, Image, Image, object>>();
            meuDropdown.Items.Clear();
        }

        public void UpdateWidth()
        {
            // Sizes the control to the widest item text. For example, with scaled values of 20, 16
            // and 8 and a widest text of 80, the width is 20 + 16 + 16 + 80 + 16 + 8 + 20 = 176.
            // With no items or only empty texts, textWidth stays 0.
            var textWidth = 0;
            using (var g = this.CreateGraphics())
            {
                foreach (var item in items)
                {
                    if (!string.IsNullOrEmpty(item.Item1))
                        textWidth = Math.Max(textWidth, g.MeasureString(item.Item1, Font, 10000, StrFormat.VCenteredHLeft).ToSize().Width);
                }
            }
            Width = hPadding + imageSize.Width + spacing + textWidth + spacing + arrowSize.Width + hPadding;
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // The menu follows the control's font so the entries match the measured widths.
            meuDropdown.Font = Font;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(Color.FromArgb(243, 249, 255));
            // Subtracting 1 keeps the right and bottom edges of the border inside the client area.
            e.Graphics.DrawRectangle(borderPen, 0, 0, Width - 1, Height - 1);
            if (selectedIndex < 0 || selectedIndex >= items.Count)
                return;
            
            var item = items[selectedIndex];
            if (item?.Item3 != null)
            {
                // The selected entry is drawn with the image that was passed to AddItem as
                // imgHover, centred vertically.
                e.Graphics.DrawImage(item.Item3, hPadding, (Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
            }

            if (!string.IsNullOrEmpty(item?.Item1))
            {
                var left = hPadding + imageSize.Width + spacing;
                // The text rectangle starts after the image and spacing and runs to the full
                // Width, so text that is too long is cut at the control's edge.
                e.Graphics.DrawString(item.Item1, Font, textBrush, new Rectangle(left, 0, Width, Height), StrFormat.VCenteredHLeft);
            }
            
            // The pressed state takes precedence over hover, and hover takes precedence over
            // normal.
            var arrow = isMouseDown ? ResMgr.Table.DropdownArrowDown : (isMouseOn ? ResMgr.Table.DropdownArrowHover : ResMgr.Table.DropdownArrowNormal);
            e.Graphics.DrawImage(arrow, Width - hPadding  - arrowSize.Width, (Height - arrowSize.Height) / 2, arrowSize.Width, arrowSize.Height);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The menu opens at the bottom-left corner, one pixel up, so it overlaps the control's
            // bottom border.
            meuDropdown.Show(PointToScreen(new Point(0, Height - 1)));
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            IsMouseOn = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            IsMouseOn = false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            IsMouseDown = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            IsMouseDown = false;
        }

        private void meuDropdown_Opening(object sender, CancelEventArgs e)
        {
            for (var i = 0; i < meuDropdown.Items.Count; i++)
            {
                // Hides the entry for the current choice so that only other choices are offered.
                // This relies on menu positions matching items positions.
                var visible = i != this.selectedIndex;
                meuDropdown.Items[i].Visible = visible;
            }
        }

        private void OnMenuItemClick(object sender, EventArgs e)
        {
            var tag = (sender as ToolStripMenuItemEx).Tag;
            if (tag != null)
            {
                for (var i = 0; i < items.Count; i++)
                {
                    // The == operator on object compares references. This matches because each
                    // menu entry's Tag is the same object stored in Item4. With duplicate tags the
                    // first index wins, and a null tag changes nothing.
                    if (tag == items[i].Item4)
                    {
                        SelectedIndex = i;
                        break;
                    }
                }
            }
        }
    }
}
