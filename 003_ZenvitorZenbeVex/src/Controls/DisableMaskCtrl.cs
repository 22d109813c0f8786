/*
 * Covers its area with a translucent black layer: with background erasing off, the first paint
 * after the control becomes visible blends black at alpha 125 over the pixels already there, and
 * later paints draw nothing until it is hidden and shown again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Interop;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class DisableMaskCtrl : UserControlEx
    {
        public DisableMaskCtrl()
        {
            InitializeComponent();

            // Opaque stops the background from being erased, so the existing pixels show through
            // the blend.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque, true);
        }

        bool rendered = false;
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
            {
                rendered = false;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Skipping repeat paints keeps the mask from darkening further, since each fill would
            // blend onto the previous one.
            if (!rendered)
            {
                rendered = true;
                using (Brush brsh = new SolidBrush(Color.FromArgb(125, Color.Black)))
                {
                    e.Graphics.FillRectangle(brsh, this.ClientRectangle);
                }
            }
        }
    }
}
