/*
 * Runs a two-tab connection panel that shows either the WiFi page or the USB page as child
 * controls docked below a custom-painted header strip. Hover and selection state drive the header
 * painting. A header click starts a timer that slides the highlighted underline across, and only
 * when the slide ends does SelectedIndex change, which swaps the visible child. On load and
 * whenever the account reports a possible registration change, the panel sets
 * CloudServiceMgr.UserLoginStatus. A request from the LAN control opens the cloud login panel on
 * the owning form.
 */
using Zenvitor.ZenbeVex.Helpers;
using Zenvitor.ZenbeVex.Language;
using Zenvitor.ZenbeVex.Mirror.CloudLib;
using log4net;
using System;
using System.Drawing;
using System.Windows.Forms;
using Utils = Zenvitor.ZenbeVex.Helpers.Utils;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class ConnectControlPanel:ContentPanel
    {
        #region properties & fields
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(ConnectControlPanel));

        /// <summary>
        /// Set by ShowPage and reset to 0 when the LAN page is shown again.
        /// </summary>
        private int wifiSubPageIndex;

        private int selectedIndex;
        /// <summary>
        /// 0 selects the WiFi tab and 1 the USB tab. The setter reacts only to a real change, so
        /// assigning the current value does nothing.
        /// </summary>
        private int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex != value)
                {
                    selectedIndex = value;
                    OnSelectedIndexChanged();
                }
            }
        }

        private int mouseHoverIndex = -1;
        /// <summary>
        /// -1 means the pointer is over neither tab. A change repaints only the header strip, not
        /// the child pages.
        /// </summary>
        private int MouseHoverIndex
        {
            get { return mouseHoverIndex; }
            set
            {
                if (mouseHoverIndex != value)
                {
                    mouseHoverIndex = value;
                    this.Invalidate(new System.Drawing.Rectangle(0, 0, this.Width, TopHeight));
                }
            }
        }

        /// <summary>
        /// Usb标题
        /// </summary>
        string usbConnectTitle = "USB";

        /// <summary>
        /// Wifi标题
        /// </summary>
        string wifiConnectTitle = "WiFi";

        /// <summary>
        /// The number of timer ticks for one slide. With the designer's 10 ms interval, a slide
        /// takes at least about 100 ms.
        /// </summary>
        private readonly int animateTickTotal = 10;
        #endregion

        #region functions

        /// <summary>
        /// 更改显示的面板
        /// </summary>
        /// <param name="pageIndex">上一级索引</param>
        /// <param name="subPageIndex">子级索引</param>
        public override void ShowPage(int pageIndex, int subPageIndex)
        {
            // Page 0 selects WiFi at once, with no animation. For page 1, the USB control is moved
            // to its sub-page before it becomes visible. Any other page index is ignored.
            if (pageIndex == 0)
            {
                SelectedIndex = 0;
                wifiSubPageIndex = subPageIndex;
            }
            else if (pageIndex == 1)
            {
                this.usbConnectCtrl.ShowPage(subPageIndex);
                SelectedIndex = 1;
            }
        }

        /// <summary>
        /// 更改语言
        /// </summary>
        public override void UpdateLanguage()
        {
            usbConnectCtrl.UpdateLanguage();
            wifiLANCtrl.UpdateLanguage();
            OnLanguageChanged();
        }
        #endregion

        public ConnectControlPanel()
        {
            InitializeComponent();
            // The top padding reserves the header strip, so the docked children fill only the area
            // below it.
            this.Padding = new System.Windows.Forms.Padding(0, TopHeight, 0, 0);

            // Both children fill the same area, and only the Visible flags set in
            // OnSelectedIndexChanged decide which one shows.
            this.usbConnectCtrl.Dock = this.wifiLANCtrl.Dock = DockStyle.Fill;
            wifiLANCtrl.Visible = true;
        }

        /// <summary>
        /// 载入事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Called directly because selectedIndex starts at 0, and the setter would never fire
            // for that initial value.
            OnSelectedIndexChanged();
            InitCurrentLoginStatus();

            if (!DesignMode)
            {
                OnLanguageChanged();

            }
            // From now on, every possible registration change recomputes the cloud login status.
            Account.RegisterStatusMightChanged -= OnRegisterStatusMightChanged;
            Account.RegisterStatusMightChanged += OnRegisterStatusMightChanged;
        }
        /// <summary>
        /// 清理数据
        /// </summary>
        public override void ClearUp()
        {
        }

        /// <summary>
        /// 鼠标滑过
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int index = -1;
            // The header is split into halves. For a 450-pixel-wide client, x=224 hovers tab 0 and
            // x=225 hovers tab 1.
            if (e.X >= 0 && e.X < this.ClientSize.Width
                && e.Y >= 0 && e.Y < TopHeight)
            {
                index = e.X < this.ClientSize.Width / 2 ? 0 : 1;
            }
            MouseHoverIndex = index;
        }

        /// <summary>
        /// 鼠标移出
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            MouseHoverIndex = -1;
        }

        /// <summary>
        /// 重绘背景与文本
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            

            //标题
            if (!string.IsNullOrEmpty(wifiConnectTitle))
            {
                // A tab is drawn highlighted when it is either selected or hovered.
                Brush brush = (SelectedIndex == 0 || MouseHoverIndex == 0) ? HightlightBrush : NormalBrush;
                Image wifiIcon = (SelectedIndex == 0 || MouseHoverIndex == 0) ? ResMgr.Table.WifiHover : ResMgr.Table.WifiNomal;
                int wifiIconLeft = DpiHelper.GetScaledValue(58, ScaleXY.X);
                int wifiIconTop = DpiHelper.GetScaledValue(13, ScaleXY.Y);
                int wifiIconWidth = DpiHelper.GetScaledValue(21, ScaleXY.X);
                int wifiIconHeight = DpiHelper.GetScaledValue(14, ScaleXY.Y);

                Rectangle rect_WifiIcon = new Rectangle(wifiIconLeft, wifiIconTop, wifiIconWidth, wifiIconHeight);
                e.Graphics.DrawImage(wifiIcon, rect_WifiIcon);
                e.Graphics.DrawString(wifiConnectTitle, Fonts.Font14, brush,
                                      new Rectangle(SPACING_H + DpiHelper.GetScaledValue(8, ScaleXY.X), 0, this.ClientSize.Width / 2 - SPACING_H, TopHeight),
                                      TitleStrFormat);

            }

            if (!string.IsNullOrEmpty(usbConnectTitle))
            {
                Brush brush = (SelectedIndex == 1 || MouseHoverIndex == 1) ? HightlightBrush : NormalBrush;
                Image usbIcon = (SelectedIndex == 1 || MouseHoverIndex == 1) ? ResMgr.Table.UsbHover : ResMgr.Table.UsbNomal;
                int usbIconLeft = DpiHelper.GetScaledValue(228, ScaleXY.X);
                int usbIconTop = DpiHelper.GetScaledValue(13, ScaleXY.Y);
                int usbIconWidth = DpiHelper.GetScaledValue(16, ScaleXY.X);
                int usbIconHeight = DpiHelper.GetScaledValue(15, ScaleXY.Y);

                Rectangle rect_UsbIcon = new Rectangle(usbIconLeft, usbIconTop, usbIconWidth, usbIconHeight);
                e.Graphics.DrawImage(usbIcon, rect_UsbIcon);
                e.Graphics.DrawString(usbConnectTitle, Fonts.Font14, brush,
                                      new Rectangle(this.ClientSize.Width / 2, 0, this.ClientSize.Width / 2 - SPACING_H, TopHeight),
                                      TitleStrFormat);
            }
            //中间分割线
            if (!animating)
            {
                // When no slide is running, each half gets its own underline, highlighted only for
                // the selected tab. The line is lifted by the pen width so that it stays inside
                // the header.
                Pen pen1 = SelectedIndex == 0 ? HightlightPen : NormalPen;
                float offset1 = pen1.Width;
                e.Graphics.DrawLine(pen1, SPACING_H, TopHeight - offset1, this.ClientSize.Width / 2, TopHeight - offset1);

                Pen pen2 = SelectedIndex == 1 ? HightlightPen : NormalPen;
                float offset2 = pen2.Width;
                e.Graphics.DrawLine(pen2, this.ClientSize.Width / 2, TopHeight - offset2, this.Width - 1 - SPACING_H, TopHeight - offset2);
            }
            else
            {
                // During a slide, a full-width normal line is drawn first, and a highlight segment
                // half a header wide is drawn over it.
                float offset = NormalPen.Width;
                float halfWidth = this.ClientSize.Width / 2f;
                float width = halfWidth - SPACING_H;
                //画底线
                e.Graphics.DrawLine(NormalPen, SPACING_H, TopHeight - offset, this.Width - 1 - SPACING_H, TopHeight - offset);
                //画高亮线
                float startX = animateTickCount > 0 ? 0 + SPACING_H + width / animateTickTotal * animateTickCount : halfWidth + width / animateTickTotal * animateTickCount;
                float startY = TopHeight - offset;
                e.Graphics.DrawLine(HightlightPen, startX, startY, startX + width, startY);
            }
        }

        /// <summary>
        /// 单击事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Clicks are ignored during a slide. Only a click on the tab that is not selected,
            // inside the side margins, starts one.
            if (e.Y > 0 && e.Y < TopHeight && !animating)
            {
                if (e.X > SPACING_H && e.X < this.ClientSize.Width / 2 && SelectedIndex == 1)
                {
                    StartAnimate(0);
                }
                else if (e.X >= this.ClientSize.Width / 2 && e.X < this.ClientSize.Width - SPACING_H && SelectedIndex == 0)
                {
                    StartAnimate(1);
                }
            }
        }

        bool animating = false;
        int animateDirection = 0;
        int animateTickCount = 0;
        /// <summary>
        /// 开始动画
        /// </summary>
        /// <param name="direction"></param>
        private void StartAnimate(int direction)
        {
            // Also rejects any direction other than 0 or 1, because the tick and paint code treat
            // only those two values.
            if (!animating && direction >= 0 && direction < 2)
            {
                animating = true;
                animateDirection = direction;
                animateTickCount = 0;
                animateTimer.Start();
            }
        }

        private void animateTimer_Tick(object sender, EventArgs e)
        {
            // Direction 1 counts up toward +animateTickTotal, and direction 0 counts down toward
            // -animateTickTotal.
            animateTickCount += animateDirection == 1 ? 1 : -1;

            // At the end, the timer stops before SelectedIndex is set. Its setter then repaints
            // the whole panel and swaps the visible page.
            if (animateTickCount >= animateTickTotal || animateTickCount <= -animateTickTotal)
            {
                animateTimer.Stop();
                animating = false;
                this.SelectedIndex = animateDirection > 0 ? 1 : 0;
            }
            else
            {
                // Only a thin band at the bottom of the header, holding the underline, is
                // repainted on each tick.
                int offset = DpiHelper.GetScaledValue(4, ScaleXY.Y);
                this.Invalidate(new Rectangle(0, TopHeight - offset + 1, Width, offset));
            }
        }


        private void OnSelectedIndexChanged()
        {
            // Exactly one child is visible at a time: USB for index 1 and WiFi for anything else.
            usbConnectCtrl.Visible = SelectedIndex == 1;

            if (!usbConnectCtrl.Visible)
            {
                wifiLANCtrl.Visible = true;
            }
            else
            {
                wifiLANCtrl.Visible = false;
            }
            this.Invalidate();
        }

        /// <summary>
        /// 语言切换
        /// </summary>
        private void OnLanguageChanged()
        {
            this.Invalidate();
        }

        private void InitCurrentLoginStatus()
        {
            // On load, only the login flag is checked: logged in gives VIPStatus, and otherwise
            // LoginStatus.
            if (Account.IsLogged)
            {
                ZenbeVex.Mirror.CloudLib.CloudServiceMgr.UserLoginStatus = CloudServiceMgr.CloudLoginStatus.VIPStatus;
            }
            else
            {
                ZenbeVex.Mirror.CloudLib.CloudServiceMgr.UserLoginStatus = CloudServiceMgr.CloudLoginStatus.LoginStatus;
            }
        }

        private void wifiLANCtrl_CloudConnectEventHandle(object sender, EventArgs e)
        {
            // The click is counted in the behaviour data before the cloud login panel is shown,
            // with -1 passed for both page indices.
            BehaviorData.AddCount("click_localMirror_enterCloudmirror", 1);
            this.OwnerContentForm.ShowPanel(MirrorContentForm.PanelIndex.CloudLoginPanel, -1, -1);
        }


        private void OnRegisterStatusMightChanged(object sender, EventArgs e)
        {
            // Activation or a registered licence gives VIPStatus. Failing both, a logged-in user
            // gets ExpireStatus and anyone else gets LoginStatus.
            if(Account.IsActived || RegisterMgr.IsLicenseRegistered)
            {
                ZenbeVex.Mirror.CloudLib.CloudServiceMgr.UserLoginStatus = CloudServiceMgr.CloudLoginStatus.VIPStatus;
            }
            else
            {
                ZenbeVex.Mirror.CloudLib.CloudServiceMgr.UserLoginStatus = Account.IsLogged ? CloudServiceMgr.CloudLoginStatus.ExpireStatus : CloudServiceMgr.CloudLoginStatus.LoginStatus;
            }
        }

        private void wifiCloudCtrl_LANConnectEventHandle(object sender, EventArgs e)
        {
            // Shows the LAN page again and resets the stored WiFi sub-page to 0.
            wifiLANCtrl.Visible = true;
            wifiSubPageIndex = 0;
        }

    }
}
