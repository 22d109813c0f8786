/*
 * Shows a custom modal message box for the OK, OKCancel and YesNo button sets, and hands every
 * other button set to the standard MessageBox. Each static Show overload builds a private instance
 * and picks screen or parent centering. It then shows the box modally, reads the dialog result and
 * the "don't show again" state, and disposes the instance. The constructor fills the label, button
 * text and icon. OnLoad then applies the checkbox visibility that Show set after construction and
 * recomputes the layout. UpdateLayout stacks the message, the optional checkbox and the button
 * vertically, and sets the form height from the button's bottom edge.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Zenvitor.ZenbeVex
{
    public class MessageBoxForm : PopupForm
    {
        #region Exact

        /// <summary>
        /// Returns the modal result, or whatever MessageBox.Show returns for button sets this form
        /// does not draw.
        /// </summary>
        public static DialogResult Show(Form owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (buttons == MessageBoxButtons.OK || buttons == MessageBoxButtons.OKCancel ||  buttons == MessageBoxButtons.YesNo)
            {
                MessageBoxForm boxForm = new MessageBoxForm(text, caption, buttons, icon);
                // A missing, hidden or minimized owner has no usable on-screen bounds to center
                // on, so the box is centered on the screen instead.
                if (owner == null || !owner.Visible || owner.WindowState == FormWindowState.Minimized)
                {
                    boxForm.StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    boxForm.StartPosition = FormStartPosition.CenterParent;
                }
                // ShowDialog blocks until a button handler sets DialogResult or the window is
                // closed.
                DialogResult result = boxForm.ShowDialog(owner);
                // A form shown with ShowDialog is not disposed when it closes, so it is released
                // here after the result has been read.
                boxForm.Dispose();
                return result;
            }
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBoxForm.Show(null, text, caption, buttons, icon);
        }

        /// <summary>
        /// Passes no owner, so the box is always centered on the screen.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool showNotShowAgain, ref bool notShowAgainRet)
        {
            return Show(null, text, caption, buttons, icon, showNotShowAgain, ref notShowAgainRet);
        }

        /// <summary>
        /// Displays a message box with specified text, caption, buttons, icon, whether the message box will be shown if user checked 'don't show again' before next time 
        /// and whether the user has a check on 'don't show again'.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="showNotShowAgain"></param>
        /// <param name="notShowAgainRet"></param>
        /// <returns></returns>
        public static DialogResult Show(Form owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool showNotShowAgain, ref bool notShowAgainRet)
        {
            // Same path as the owner overload without the checkbox, except the checkbox flag is
            // pushed in before showing.
            if(buttons == MessageBoxButtons.OK || buttons == MessageBoxButtons.OKCancel || buttons == MessageBoxButtons.YesNo)
            {
                MessageBoxForm boxForm = new MessageBoxForm(text, caption, buttons, icon);
                boxForm.ShowDontShowAgain = showNotShowAgain;
                if (owner == null || !owner.Visible || owner.WindowState == FormWindowState.Minimized)
                {
                    boxForm.StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    boxForm.StartPosition = FormStartPosition.CenterParent;
                }
                DialogResult ret = boxForm.ShowDialog(owner);
                // Read before Dispose. The value is true only if the checkbox was shown and left
                // checked.
                notShowAgainRet = boxForm.DontShowAgainResult;
                boxForm.Dispose();
                return ret;
            }
            else
            {
                // The standard MessageBox has no checkbox, so the out value is always false here.
                notShowAgainRet = false;
                return MessageBox.Show(text, caption, buttons, icon);
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Whether to show the checkbox of 'Don't show it again' at the lower-left corner
        /// </summary>
        public bool ShowDontShowAgain { get; set; }
        /// <summary>
        /// Value of whether the user has checked 'don't show it again'
        /// </summary>
        public bool DontShowAgainResult { get; private set; }
         
        #endregion

        private MessageBoxButtons showingButtons = MessageBoxButtons.OKCancel;

        private StringFormat textStrFormat = new StringFormat(StringFormatFlags.NoClip);

        #region Constructors

        /// <summary>
        /// Private: instances are created only by the static Show overloads.
        /// </summary>
        private MessageBoxForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            InitializeComponent();
            this.Font = Fonts.Font13;
            // A height of 0 leaves the height unlimited. Together with the designer's AutoSize,
            // the label wraps at 280 pixels scaled for DPI and grows downward.
            this.lblMessage.MaximumSize = new Size(DpiHelper.GetScaledValue(280, ScaleXY.X), 0);

            showingButtons = buttons;
            // These defaults hold until Show overrides ShowDontShowAgain. OnLoad reads the final
            // value.
            ShowDontShowAgain = false;
            DontShowAgainResult = false;

            ShowText(text);
            ShowButtons(buttons);
            ShowTheIcon(icon);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //有一个 show don't show again
            this.chkNotShowAgain.Visible = ShowDontShowAgain;
            // The layout is redone here because the checkbox visibility may have changed since the
            // constructor ran.
            UpdateLayout();
        }

        #endregion

        #region 初始化
        /// <summary>
        /// 初始化显示的文本和复选框文字
        /// </summary>
        /// <param name="text"></param>
        private void ShowText(string text)
        {
            this.lblMessage.Text = text;
            // The label auto-sizes to its new text, so the positions below it must be recomputed.
            this.UpdateLayout();
            this.chkNotShowAgain.Text = LangEx.Get("DontShowAgain");
        }

        private void ShowButtons(MessageBoxButtons buttons)
        {
            // Only the single btnOk button is labelled here. Any unlisted value gets the OK text.
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                default:
                    this.btnOk.TextStr = LangEx.Get("OK");
                    break;
                case MessageBoxButtons.OKCancel:
                    this.btnOk.TextStr = LangEx.Get("OK");
                    break;
                case MessageBoxButtons.YesNo:
                    this.btnOk.TextStr = LangEx.Get("Yes");
                    break;
            }
        }

        ///<summary>
        /// Show the exact icon or hide the picture box of icon
        ///</summary>
        ///<param name="icon"></param>
        private void ShowTheIcon(MessageBoxIcon icon)
        {
            // Error and Stop share Hand's value, Warning shares Exclamation's, and Information
            // shares Asterisk's. Any other value, such as None, hides the picture box.
            switch (icon)
            {
                case MessageBoxIcon.Hand:// == MessageBoxIcon.Error == MessageBoxIcon.Stop
                    this.picIcon.Image = ResMgr.Table.MessageBoxError;
                    break;
                case MessageBoxIcon.Question:
                    this.picIcon.Image = ResMgr.Table.MessageBoxQuestion;
                    break;
                case MessageBoxIcon.Exclamation: // == MessageBoxIcon.Warning
                    this.picIcon.Image = ResMgr.Table.MessageBoxWarn;
                    break;
                case MessageBoxIcon.Asterisk: // == MessageBoxIcon.Information
                    this.picIcon.Image = ResMgr.Table.MessageBoxInfo;
                    break;
                default:
                    this.picIcon.Visible = false;
                    break;
            }
        }
        #endregion

        #region Events
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Maps the button to Yes/No for the Yes/No sets, so callers can compare against the
            // values the standard MessageBox would return.
            if (showingButtons == MessageBoxButtons.YesNo || showingButtons == MessageBoxButtons.YesNoCancel)
            {
                DialogResult = DialogResult.Yes;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (showingButtons == MessageBoxButtons.YesNo || showingButtons == MessageBoxButtons.YesNoCancel)
            {
                DialogResult = DialogResult.No;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void chkNotShowAgain_CheckedChanged(object sender, EventArgs e)
        {
            // Gating on Visible keeps a hidden checkbox from ever reporting true.
            DontShowAgainResult = this.chkNotShowAgain.Visible && this.chkNotShowAgain.Checked;
        }
        #endregion

        #region Design Help

        /// <summary>
        /// Recomputes only the vertical stacking and the label's horizontal centering. The icon
        /// keeps its designer position.
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();
            // Centers the label. For example, with a form 300 wide and a label 200 wide, Left =
            // (300 - 200) / 2 = 50.
            lblMessage.Left = (Width - lblMessage.Width) / 2;
            // The checkbox sits 40 scaled pixels below the message, and the button sits 20 below
            // the checkbox. Without the checkbox, the button sits 40 below the message.
            if (chkNotShowAgain.Visible)
            {
                chkNotShowAgain.Location = new Point((Width - chkNotShowAgain.Width) / 2,
                    lblMessage.Bottom + DpiHelper.GetScaledValue(40, ScaleXY.Y));

                btnOk.Top = chkNotShowAgain.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y);
            }
            else
            {
                btnOk.Top = lblMessage.Bottom + DpiHelper.GetScaledValue(40, ScaleXY.Y);
            }
            // Worked example at scale 1 with no checkbox: label bottom 100 puts the button top at
            // 140. A 32-pixel button gives bottom 172, so Height = 192.
            Height = btnOk.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y);
            this.ResumeLayout();
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private Label lblMessage;
        private PictureBox picIcon;
        private CheckBox chkNotShowAgain;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnOk;

        /// <summary>
        /// Releases the designer container if one exists, then lets the base form dispose its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets initial sizes and positions. UpdateLayout later replaces the label's left edge and
        /// the vertical positions of the checkbox and button.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.chkNotShowAgain = new System.Windows.Forms.CheckBox();
            this.btnOk = new Zenvitor.ZenbeVex.Controls.RoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(105, 63);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(70, 13);
            this.lblMessage.TabIndex = 10;
            this.lblMessage.Text = "Message text";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(129, 10);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(37, 36);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIcon.TabIndex = 9;
            this.picIcon.TabStop = false;
            // 
            // chkNotShowAgain
            // 
            this.chkNotShowAgain.AutoSize = true;
            this.chkNotShowAgain.BackColor = System.Drawing.Color.Transparent;
            this.chkNotShowAgain.Location = new System.Drawing.Point(98, 117);
            this.chkNotShowAgain.Name = "chkNotShowAgain";
            this.chkNotShowAgain.Size = new System.Drawing.Size(108, 17);
            this.chkNotShowAgain.TabIndex = 13;
            this.chkNotShowAgain.Text = "Don\'t show again";
            this.chkNotShowAgain.UseVisualStyleBackColor = false;
            this.chkNotShowAgain.Visible = false;
            this.chkNotShowAgain.CheckedChanged += new System.EventHandler(this.chkNotShowAgain_CheckedChanged);
            // 
            // btnOk
            // 
            this.btnOk.AutoSize = true;
            this.btnOk.AutoWidth = false;
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DownImage = null;
            this.btnOk.HoverImage = null;
            this.btnOk.HPadding = 30;
            this.btnOk.ImageSize = new System.Drawing.Size(0, 0);
            this.btnOk.Location = new System.Drawing.Point(97, 146);
            this.btnOk.Name = "btnOk";
            this.btnOk.NormalImage = null;
            this.btnOk.Size = new System.Drawing.Size(100, 32);
            this.btnOk.TabIndex = 12;
            this.btnOk.TextStr = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // MessageBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(294, 200);
            this.Controls.Add(this.chkNotShowAgain);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.picIcon);
            this.Name = "MessageBoxForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
