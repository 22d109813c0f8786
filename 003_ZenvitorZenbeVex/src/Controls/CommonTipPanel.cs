/*
 * Shows a connection-failure tip whose kind comes from the page index and lets the user retry or
 * return to the connect panel. ShowPage turns the index into a tip type, and changing that type
 * calls UpdateLanguage, which fills the texts through UpdateMessage and then recentres the
 * controls through UpdateLayout. For the ADB-occupied tip, a handler attached in OnLoad rewrites
 * the description whenever the occupying program reported by MirrorControl changes, and ClearUp
 * detaches it. Reconnect looks for the related device among MirrorControl.Devices by HardID and
 * starts controlling it, or else goes back to the connect panel.
 */
using Zenvitor.ZenbeVex.Mirror;
using System;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public class CommonTipPanel : ContentPanel
    {
        /// <summary>
        /// Reconnect uses this device to find a match by HardID; when it is null or its HardID is
        /// empty, the panel goes back to the connect panel.
        /// </summary>
        public DeviceInfo RelatedDeviceInfo { get; set; }
        #region Variables

        /// <summary>
        /// ShowPage casts its page index straight into this enum, so the order sets the mapping: 0
        /// is None, 1 is InsufficientStorage, and 4 is ADBOccupied. None, or any index outside 0 to
        /// 4, matches no case in UpdateMessage, so the texts stay as they were.
        /// </summary>
        public enum CommonTipType
        {
            None,
            InsufficientStorage,
            InstallCanceledByUser,
            UnInstallFail,
            ADBOccupied,
        }

        private CommonTipType messageType;

        private System.ComponentModel.IContainer components;
        private Label lblTitle;
        private Label lblDesc;
        private LinkLabel lnkCancel;
        private RoundButton btnReConnect;
        private LinkLabel lnkSolutions;

        #endregion

        #region Properties

        /// <summary>
        /// The refresh runs only when the value changes. Calling ShowPage again with the current
        /// index leaves the texts as they are, and ShowPage(0) on a new panel does nothing because
        /// the field already starts at None.
        /// </summary>
        private CommonTipType MessageType
        {
            get => messageType;
            set
            {
                if (messageType != value)
                {
                    messageType = value;
                    UpdateLanguage();
                }
            }
        }

        #endregion

        #region Constructors
        public CommonTipPanel()
        {
            InitializeComponent();

            // Eastern languages get fonts one step larger, for example a title of 18 instead of
            // 16.
            bool isEastern = LanguageHelper.IsEastern(AppSettings.Language);
            lblTitle.Font = isEastern ? Fonts.Font18 : Fonts.Font16;
            lblDesc.Font = isEastern ? Fonts.Font16 : Fonts.Font14;
            lnkCancel.Font = btnReConnect.Font = isEastern ? Fonts.Font14 : Fonts.Font12;
            // A width of 280 (scaled) with height 0 makes these auto-sized labels wrap at that
            // width and grow in height as needed.
            lblDesc.MaximumSize = lnkCancel.MaximumSize = lnkSolutions.MaximumSize = lblTitle.MaximumSize = DpiHelper.GetScaledSize(280, 0);
        }
        #endregion

        #region Event & Delegates

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SizeChanged += (a, d) => UpdateLayout();
            UpdateLanguage();

            // This subscription is the one ClearUp removes, so ClearUp must run before the panel
            // is discarded.
            MirrorControl.OccupyingAdbChanged += OnMirrorControlOccupyingAdbChanged;
        }
        public override void ClearUp()
        {
            base.ClearUp();
            MirrorControl.OccupyingAdbChanged -= OnMirrorControlOccupyingAdbChanged;
        }

        #endregion

        #region Public methods

        public override void ShowPage(int pageIndex, int subPageIndex)
        {
            MessageType = (CommonTipType)pageIndex;
        }
        public override void UpdateLanguage()
        {
            lnkCancel.Text = LangEx.Get("Cancel");
            UpdateMessage();
            UpdateLayout();
        }
        #endregion

        #region Private methods
        private void UpdateLayout()
        {
            // Each control is centred around this point; for a width of 360, moveX is 180, so a
            // label 100 wide gets Left 130.
            int moveX = this.Width / 2; //界面横向中间点
            lblTitle.Left = moveX - lblTitle.Width / 2;
            lblDesc.Left = moveX - lblDesc.Width / 2;
            // The solutions link sits 16 scaled pixels below the description, so the description
            // text must be set before this runs; UpdateLanguage keeps that order.
            lnkSolutions.Location = new System.Drawing.Point(moveX - lnkSolutions.Width / 2, lblDesc.Bottom + DpiHelper.GetScaledValue(16, ScaleXY.Y));
            // The button is centred using its Width after this call.
            btnReConnect.UpdateWidth(0);
            btnReConnect.Left = moveX - btnReConnect.Width / 2;
            lblDesc.Left = moveX - lblDesc.Width / 2;
            // The cancel link goes 12 scaled pixels below the button, so the button must be placed
            // first.
            lnkCancel.Location = new System.Drawing.Point(moveX - lnkCancel.Width / 2, btnReConnect.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y));
        }

        private void UpdateMessage()
        {
            switch (MessageType)
            {
                case CommonTipType.InsufficientStorage:
                    lblTitle.Text = LangEx.Get("FailedConnect");
                    lblDesc.Text = LangEx.Get("PhoneSpaceNotEnough");
                    btnReConnect.TextStr = LangEx.Get("Reconnect");
                    lnkSolutions.Visible = false;
                    break;
                case CommonTipType.InstallCanceledByUser:
                    lblTitle.Text = LangEx.Get("FailedConnect");
                    lblDesc.Text = LangEx.Get("InstallCanceledByUser");
                    btnReConnect.TextStr = LangEx.Get("Reconnect");
                    lnkSolutions.Visible = false;
                    break;
                case CommonTipType.UnInstallFail:
                    lblTitle.Text = LangEx.Get("FailedConnect");
                    lblDesc.Text = LangEx.Get("UnInstallAppFailed");
                    btnReConnect.TextStr = LangEx.Get("Reconnect");
                    lnkSolutions.Visible = false;
                    break;
                // This case sets only the title. The description, button text and link visibility
                // come from UpdateAdbHelpInfo, so they can change later without a new ShowPage.
                case CommonTipType.ADBOccupied:
                    lblTitle.Text = LangEx.Get("FailedConnect");
                    UpdateAdbHelpInfo();
                    break;
            }
        }

        /// <summary>
        /// Changes are ignored unless the ADB tip is showing. The layout is redone because the new
        /// description can change the label's width and height.
        /// </summary>
        private void OnMirrorControlOccupyingAdbChanged()
        {
            if (MessageType == CommonTipType.ADBOccupied)
            {
                UpdateAdbHelpInfo();
                UpdateLayout();
            }
        }

        private void UpdateAdbHelpInfo()
        {
            // When the program name is known, it replaces the "[#Program#]" placeholder and the
            // link is hidden. When it is unknown, generic text is shown with the solutions link.
            if (!string.IsNullOrEmpty(MirrorControl.OccupyingAdb))
            {
                lblDesc.Text = LangEx.Get("AdbOccupiedTip").Replace("[#Program#]", MirrorControl.OccupyingAdb);
                btnReConnect.TextStr = LangEx.Get("Quitted");
                lnkSolutions.Visible = false;
            }
            else
            {
                lblDesc.Text = LangEx.Get("AdbOccupiedUnknownTip");
                btnReConnect.TextStr = LangEx.Get("Reconnect");
                lnkSolutions.Visible = true;
            }
        }


        /// <summary>
        /// Devices are matched only by HardID; the first match starts device control, which skips
        /// the fallback below.
        /// </summary>
        private void btnReConnect_RegionClick(object sender, EventArgs e)
        {
            var devices = MirrorControl.Devices;
            if (RelatedDeviceInfo != null && !string.IsNullOrEmpty(RelatedDeviceInfo.HardID))
            {
                foreach (var dev in devices)
                {
                    if (dev.HardID == RelatedDeviceInfo.HardID)
                    {
                        //找到设备后进行镜像连接
                        OwnerContentForm?.StartDeviceControl(dev, false);
                        return;
                    }
                }
            }

            // This is the fallback when there is no related device, its HardID is empty or no
            // device matches: the connect panel, page 1, sub-page 0.
            OwnerContentForm?.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 1, 0);
        }

        private void lnkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OwnerContentForm?.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 1, 0);
        }

        private void lnkSolutions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link does something only for the ADB tip, the one case where UpdateAdbHelpInfo
            // can make it visible.
            if (MessageType == CommonTipType.ADBOccupied)
                FileManager.OpenUrl(Urls.FAQAdbConflict);
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The horizontal positions set here are replaced by UpdateLayout. The vertical positions
        /// of the title, description and button stay as given.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblDesc = new Label();
            this.lnkCancel = new LinkLabel();
            this.btnReConnect = new RoundButton();
            this.lnkSolutions = new LinkLabel();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.lblTitle.Location = new System.Drawing.Point(143, 60);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(35, 12);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "Title";
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.ForeColor = System.Drawing.Color.FromArgb(78, 96, 127);
            this.lblDesc.Location = new System.Drawing.Point(143, 174);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(29, 12);
            this.lblDesc.TabIndex = 9;
            this.lblDesc.Text = "Desc";
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lnkCancel
            // 
            this.lnkCancel.ActiveLinkColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lnkCancel.AutoSize = true;
            this.lnkCancel.LinkColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lnkCancel.Location = new System.Drawing.Point(132, 467);
            this.lnkCancel.Name = "lnkCancel";
            this.lnkCancel.Size = new System.Drawing.Size(41, 12);
            this.lnkCancel.TabIndex = 59;
            this.lnkCancel.TabStop = true;
            this.lnkCancel.Text = "Cancel";
            this.lnkCancel.VisitedLinkColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lnkCancel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkCancel_LinkClicked);
            // 
            // btnReConnect
            // 
            this.btnReConnect.AutoWidth = false;
            this.btnReConnect.BackColor = System.Drawing.Color.Transparent;
            this.btnReConnect.CustomFont = false;
            this.btnReConnect.DownImage = null;
            this.btnReConnect.Font = new System.Drawing.Font("Arial", 10.5F);
            this.btnReConnect.HoverImage = null;
            this.btnReConnect.HPadding = 30;
            this.btnReConnect.ImageSize = new System.Drawing.Size(0, 0);
            this.btnReConnect.Location = new System.Drawing.Point(121, 422);
            this.btnReConnect.Name = "btnReConnect";
            this.btnReConnect.NormalImage = null;
            this.btnReConnect.Size = new System.Drawing.Size(133, 30);
            this.btnReConnect.TabIndex = 60;
            this.btnReConnect.TextStr = "Reconnect";
            this.btnReConnect.RegionClick += new EventHandler(this.btnReConnect_RegionClick);
            // 
            // lnkSolutions
            // 
            this.lnkSolutions.ActiveLinkColor = System.Drawing.Color.FromArgb(34, 171, 255);
            this.lnkSolutions.AutoSize = true;
            this.lnkSolutions.LinkColor = System.Drawing.Color.FromArgb(34, 171, 255);
            this.lnkSolutions.Location = new System.Drawing.Point(132, 271);
            this.lnkSolutions.Name = "lnkSolutions";
            this.lnkSolutions.Size = new System.Drawing.Size(89, 12);
            this.lnkSolutions.TabIndex = 61;
            this.lnkSolutions.TabStop = true;
            this.lnkSolutions.Text = "Find solutions";
            this.lnkSolutions.VisitedLinkColor = System.Drawing.Color.FromArgb(34, 171, 255);
            this.lnkSolutions.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkSolutions_LinkClicked);
            // 
            // CommonTipPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.lnkSolutions);
            this.Controls.Add(this.btnReConnect);
            this.Controls.Add(this.lnkCancel);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.lblTitle);
            this.Name = "CommonTipPanel";
            this.Size = new System.Drawing.Size(360, 500);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.lblDesc, 0);
            this.Controls.SetChildIndex(this.lnkCancel, 0);
            this.Controls.SetChildIndex(this.btnReConnect, 0);
            this.Controls.SetChildIndex(this.lnkSolutions, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }

}
