/*
 * A Panel with no behaviour of its own, whose OnPaint only calls the base painting.
 */
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class DisplayCtrlDlan : Panel
    {
        public DisplayCtrlDlan()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
    }
}
