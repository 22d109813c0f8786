/*
 * A centred popup that asks whether to reconnect, returning its answer through DialogResult. The
 * public constructor supplies the default text keys and an action that turns
 * AppSettings.ControlShowRevTip off. The protected constructor lets a derived form reuse the same
 * layout with other texts and another action. If the owner implements INotifyClosePopup, the form
 * subscribes to it so the owner can close it as Cancel, and OnFormClosed unsubscribes again.
 * ShowDontShow must be set before the form loads, because OnLoad reads it once and then lays out
 * the labels after their sizes are known.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Tells the user that reverse control is not on for the cast phone. OK returns
    /// DialogResult.OK (the caller then reconnects), Cancel returns DialogResult.Cancel. It closes
    /// by itself when the owner raises INotifyClosePopup.NotifyClosePopup.
    /// </summary>
    public class RevControlTipForm : PopupForm
    {
        /// <summary>
        /// Null when the owner lacks INotifyClosePopup; kept so OnFormClosed unsubscribes from the
        /// same object it subscribed to.
        /// </summary>
        private INotifyClosePopup notifier;
        /// <summary>
        /// Called without a null check, so a form that shows the checkbox must pass a non-null
        /// action.
        /// </summary>
        private Action dontShowAgain;

        private System.ComponentModel.IContainer components = null;
        private PictureBox picIcon;
        private Label lblTitle;
        private Label lblDesc;
        private CheckBox chkDontShow;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnOk;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnCancel;

        /// <summary>
        /// Shows the "don't show again" box; ticking it runs the form's dontShowAgain action.
        /// </summary>
        public bool ShowDontShow { get; set; }

        /// <summary>
        /// The lambda runs only if the box is shown and ticked.
        /// </summary>
        public RevControlTipForm(Form owner)
            : this(owner, "RevControlTip", "RevControlTipDesc", "Reconnect", () => AppSettings.ControlShowRevTip = false)
        {
        }

        protected RevControlTipForm(Form owner, string titleKey, string descKey, string okKey, Action dontShowAgain)
        {
            InitializeComponent();
            this.dontShowAgain = dontShowAgain;
            picIcon.Image = ResMgr.Table.Information;
            lblTitle.Font = Fonts.Font16Bold;
            lblDesc.Font = Fonts.Font12;
            // A height of 0 leaves the height free, so the labels wrap at 324 scaled pixels.
            lblTitle.MaximumSize = lblDesc.MaximumSize = DpiHelper.GetScaledSize(324, 0);
            lblTitle.Text = LangEx.Get(titleKey);
            lblDesc.Text = LangEx.Get(descKey);
            chkDontShow.Text = LangEx.Get("DontShowAgain");
            btnOk.TextStr = LangEx.Get(okKey);
            btnCancel.TextStr = LangEx.Get("Cancel");

            // The as-cast gives null for an owner without the interface, and then nothing but the
            // buttons closes the form.
            notifier = owner as INotifyClosePopup;
            if (notifier != null)
            {
                notifier.NotifyClosePopup += OnNotifyClosePopup;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // ShowDontShow is read only here, so changing it after the form has loaded does not
            // show or hide the box.
            chkDontShow.Visible = ShowDontShow;
            UpdateLayout();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (notifier != null)
            {
                // Removing the handler stops the owner's event from keeping a reference to this
                // closed form.
                notifier.NotifyClosePopup -= OnNotifyClosePopup;
            }
            // Both conditions must hold at close, so the action runs only when the box was offered
            // and ticked.
            if (chkDontShow.Visible && chkDontShow.Checked)
            {
                dontShowAgain();
            }
        }

        /// <summary>
        /// May come from a worker thread, so the close is marshalled to this form's thread.
        /// </summary>
        private void OnNotifyClosePopup(object sender, EventArgs e)
        {
            // Closing as Cancel gives the caller the same result as the Cancel button, so it does
            // not reconnect.
            this.SafeBeginInvokeCallback(() => DialogResult = DialogResult.Cancel);
        }

        private void btnOk_RegionClick(object sender, EventArgs e)
        {
            // On a form shown with ShowDialog, setting DialogResult closes it and becomes the
            // call's return value.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_RegionClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Stacks title, description and the optional checkbox down the centre; the buttons go 30
        /// scaled pixels below the last of them and the height follows.
        /// </summary>
        private void UpdateLayout()
        {
            SuspendLayout();
            lblTitle.Left = (Width - lblTitle.Width) / 2;
            // Each element is centred on the form's width; for example, a form 410 wide with a
            // description 300 wide gives Left = (410 - 300) / 2 = 55.
            lblDesc.Location = new Point((Width - lblDesc.Width) / 2, lblTitle.Bottom + DpiHelper.GetScaledValue(16, ScaleXY.Y));
            Control last = lblDesc;
            if (chkDontShow.Visible)
            {
                chkDontShow.Location = new Point((Width - chkDontShow.Width) / 2, lblDesc.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y));
                last = chkDontShow;
            }
            // Only the tops move; the buttons keep their designer left positions.
            btnOk.Top = btnCancel.Top = last.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            // At 96 DPI, if the last element ends at 170, the buttons sit at 200 to 232 and the
            // height becomes 262.
            Height = btnOk.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout at 96 DPI; the icon stays where it is placed here, and the checkbox
        /// starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.chkDontShow = new System.Windows.Forms.CheckBox();
            this.btnOk = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.btnCancel = new Zenvitor.ZenbeVex.Controls.RoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(188, 40);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(34, 34);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picIcon.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(105, 88);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.ForeColor = System.Drawing.Color.FromArgb(0x66, 0x66, 0x66);
            this.lblDesc.Location = new System.Drawing.Point(53, 118);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // chkDontShow
            // 
            this.chkDontShow.AutoSize = true;
            this.chkDontShow.BackColor = System.Drawing.Color.Transparent;
            this.chkDontShow.Location = new System.Drawing.Point(151, 150);
            this.chkDontShow.Name = "chkDontShow";
            this.chkDontShow.UseVisualStyleBackColor = false;
            this.chkDontShow.Visible = false;
            // 
            // btnOk
            // 
            this.btnOk.AutoWidth = false;
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidBlue;
            this.btnOk.Location = new System.Drawing.Point(44, 190);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(120, 32);
            this.btnOk.RegionClick += new System.EventHandler(this.btnOk_RegionClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidth = false;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.HollowedGray;
            this.btnCancel.Location = new System.Drawing.Point(246, 190);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 32);
            this.btnCancel.RegionClick += new System.EventHandler(this.btnCancel_RegionClick);
            // 
            // RevControlTipForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(410, 260);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkDontShow);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picIcon);
            this.Name = "RevControlTipForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
