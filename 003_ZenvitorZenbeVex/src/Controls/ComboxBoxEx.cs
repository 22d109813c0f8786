/*
 * Extends ComboBox so that, while DisableMouseWheel is set, mouse-wheel messages are dropped in
 * WndProc before the base control sees them.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// 自定义ComboBox类
    /// </summary>
    public class ComboxBoxEx : ComboBox
    {
        /// <summary>
        /// 指示ComboBox是否启用滚动操作
        /// true表示ComboBox禁用滚动操作，反之启用滚动操作。
        /// </summary>
        [DefaultValue(false)]
        public bool DisableMouseWheel
        {
            get;
            set;
        }

        public ComboxBoxEx()
            : base()
        {

        }

        /// <summary>
        /// 重写WndProc方法
        /// 对滚动事件进行处理制禁用该ComboBox鼠标滚动操作
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Only message 0x020A, the Windows mouse-wheel message, is swallowed, and only while
            // the flag is true. Every other message, and wheel input when the flag is false,
            // reaches the base ComboBox.
            if (!this.DisableMouseWheel || m.Msg != 0x020A)
            {
                base.WndProc(ref m);
            }
        }
    }
}
