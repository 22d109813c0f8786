using System;
using System.Drawing;

namespace Zenvitor.ZenbeVex.DrawingEdit
{
    /// <summary>
    /// Pen settings of one edit surface; every change is announced by name.
    /// </summary>
    public class EditConfig
    {
        private Color lineColor = Color.Red;

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public event Action<EditConfigEventArgs> ConfigChanged = e => { };

        public Color LineColor
        {
            get { return lineColor; }
            set
            {
                if (lineColor != value)
                {
                    lineColor = value;
                    ConfigChanged(new EditConfigEventArgs(nameof(LineColor)));
                }
            }
        }
    }
}
