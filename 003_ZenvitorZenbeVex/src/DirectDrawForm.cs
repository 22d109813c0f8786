/*
 * Gives a borderless layered form a persistent off-screen bitmap the size of the form, which
 * subclasses paint and which is then pushed to the screen through UpdateLayeredWindow. Being
 * shown, becoming visible, or resizing while visible and not minimized each call UpdateWindowShow.
 * It does nothing while the form is hidden or after it has closed.
 */
using Zenvitor.ZenbeVex.BaseForms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public partial class DirectDrawForm : LayeredForm
    {
        protected bool IsClosed { get { return isClosed; } }

        private Bitmap backImage = null;

        private object updatingMutex = new object();

        private bool isClosed = false;

        public DirectDrawForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取窗体的缓冲区位图，使用这个位图绘制窗体内容。这个函数里面每次创建了一个新的位图，消耗一定内存。
        /// </summary>
        /// <returns></returns>
        public Bitmap GetBufferedBitmap()
        {
            // Returns a copy, so the caller may draw on or dispose it without touching the live
            // buffer; null until the first update creates one.
            if (backImage == null) return null;
            return new Bitmap(backImage);
        }

        public void UpdateWindowShow()
        {
            if (IsClosed || !Visible) return;

            // Keeps two callers from resizing, painting and pushing the shared buffer at the same
            // time.
            lock (updatingMutex)
            {
                UpdateBitmapBuffer();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            UpdateWindowShow();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (Visible && WindowState != FormWindowState.Minimized)
            {
                UpdateWindowShow();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible) UpdateWindowShow();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            isClosed = true;
        }

        /// <summary>
        /// The same bitmap is reused between calls and is not cleared here, so earlier content
        /// stays unless the override clears it.
        /// </summary>
        protected virtual void DrawOnBitmapBuffer(Bitmap bitmap) { }

        private void UpdateBitmapBuffer()
        {
            var size = Size;
            if (size.Width <= 0 || size.Height <= 0) return;

            // A size change, e.g. 284x262 to 300x262, disposes the old buffer so a new 300x262 one
            // is created just below.
            if (backImage != null && backImage.Size != size)
            {
                backImage.Dispose();
                backImage = null;
            }

            if (backImage == null)
            {
                backImage = new Bitmap(size.Width, size.Height);
            }

            if (backImage != null)
            {
                DrawOnBitmapBuffer(backImage);
                UpdateLayeredWindow(backImage);
            }
        }
    }
}
