using System;

namespace Zenvitor.ZenbeVex.DrawingEdit
{
    public class EditConfigEventArgs : EventArgs
    {
        public EditConfigEventArgs(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Name of the EditConfig property that changed, e.g. "LineColor".
        /// </summary>
        public string Name { get; private set; }
    }
}
