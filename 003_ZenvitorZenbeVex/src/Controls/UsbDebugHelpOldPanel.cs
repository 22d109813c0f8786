/*
 * Shows USB-debugging help as a web page: on load and on each language change the embedded browser
 * navigates to a URL built from the owner form's type and the "usb" key. The browser starts hidden
 * and is shown once a document has finished loading.
 */
using System;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Mirror;

// ReSharper disable once CheckNamespace
namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// USB调试帮助面板-带浏览器
    /// </summary>
    public partial class UsbDebugHelpOldPanel : UserControlEx
    {
        /// <summary>
        /// 该面板展示帮助的手机信息
        /// </summary>
        public DeviceInfo RelatedDeviceInfo { get; set; }

        /// <summary>
        /// 更新语言
        /// </summary>
        public void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        /// <summary>
        /// 初始化USB面板
        /// </summary>
        public UsbDebugHelpOldPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 重载的Load事件
        /// </summary>
        /// <param name="e"> </param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            OnLanguageChanged();
        }

        /// <summary>
        /// 文档加载完成后显示内容
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void browserOnline_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The browser stays hidden until its first page completes, so no blank page shows;
            // later navigations leave it visible.
            browserOnline.Visible = true;
        }

        /// <summary>
        /// 修改语言
        /// </summary>
        private void OnLanguageChanged()
        {
            var url = Urls.GetWebUIUrl(this.GetOwnerFormType(), "usb");
            browserOnline.Navigate(url);
        }
    }
}
