/*
 * Gives a menu item a hover look. Mouse enter and leave flip a hovered flag, and UpdateLook copies
 * either the normal or the hover back colour, text colour and image onto the item. Setting a
 * normal value re-applies the look at once. The hover values are read only when UpdateLook next
 * runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// A menu item that switches its back colour, text colour and image while the cursor is on it.
    /// </summary>
    public class ToolStripMenuItemEx : ToolStripMenuItem
    {
        /// <summary>
        /// The padding the tray and drop-down menus give their items.
        /// </summary>
        public static readonly Padding DefaultPaddingEx = DpiHelper.GetScaledPadding(18, 6, 6, 6);

        private Color normalBackColor = Color.White;
        private Color normalForeColor = Color.FromArgb(68, 68, 68);
        private Image normalImage;
        /// <summary>
        /// True between OnMouseEnter and OnMouseLeave; UpdateLook reads it to choose which set of
        /// values to show.
        /// </summary>
        private bool hovered;

        public ToolStripMenuItemEx()
        {
            BackColor = normalBackColor;
            ForeColor = normalForeColor;
        }

        public Color NormalBackColor
        {
            get { return normalBackColor; }
            set
            {
                normalBackColor = value;
                UpdateLook();
            }
        }

        public Color HoverBackColor { get; set; } = Color.FromArgb(232, 246, 255);

        public Color NormalForeColor
        {
            get { return normalForeColor; }
            set
            {
                normalForeColor = value;
                UpdateLook();
            }
        }

        public Color HoverForeColor { get; set; } = Color.FromArgb(34, 171, 255);

        public Image NormalImage
        {
            get { return normalImage; }
            set
            {
                normalImage = value;
                UpdateLook();
            }
        }

        public Image HoverImage { get; set; }

        /// <summary>
        /// HoverImage is set first so that the NormalImage setter, which calls UpdateLook, already
        /// sees the new hover image if the cursor is on the item.
        /// </summary>
        public void SetImages(Image normal, Image hover)
        {
            HoverImage = hover;
            NormalImage = normal;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            hovered = true;
            UpdateLook();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hovered = false;
            UpdateLook();
        }

        private void UpdateLook()
        {
            BackColor = hovered ? HoverBackColor : normalBackColor;
            ForeColor = hovered ? HoverForeColor : normalForeColor;
            // With no hover image the normal one stays while hovered; if both are null the item
            // shows no image.
            Image = hovered && HoverImage != null ? HoverImage : normalImage;
        }
    }
}
