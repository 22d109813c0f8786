/*
 * Shows a popup listing the checks a user should make after a cast fails. The constructor sets
 * fonts, wrap widths and button images. OnLoad fills in the localised text and then stacks the
 * controls top to bottom, sizing the form to fit. Styles must be applied before the text and the
 * layout, because the auto-sized labels only get their final height once font, text and maximum
 * width are all set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public partial class MirrorFailedForm : PopupForm
    {
        public MirrorFailedForm()
        {
            InitializeComponent();

            UpdateVisualStyles();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            OnLanguageChanged();
        }

        private void btnOK_RegionClick(object sender, EventArgs e)
        {
            DoClose();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            FileManager.OpenUrl(Urls.ApIsolationHelp);
        }

        private void UpdateVisualStyles()
        {
            Font = Fonts.Font12;
            lblCast.Font = Fonts.Font14;
            // A maximum height of 0 means no height limit, so these auto-sized labels wrap onto
            // extra lines once the text exceeds the scaled width.
            lblCast.MaximumSize = lblMakeSure.MaximumSize = DpiHelper.GetScaledSize(208, 0);
            lblSameWIFI.MaximumSize = lblCodeIsRight.MaximumSize = lblAPIsolation.MaximumSize = DpiHelper.GetScaledSize(200, 0);

            btnHelp.ImageSize = DpiHelper.GetScaledSize(16, 16);
            btnHelp.SetImages(ResMgr.Table.ToolBtnHelpNormal, ResMgr.Table.ToolBtnHelpHover, ResMgr.Table.ToolBtnHelpDown);
        }

        private void UpdateLayout()
        {
            // Layout is suspended while several positions change in a row, and resumed once at the
            // end.
            SuspendLayout();

            lblCast.Left = (Width - lblCast.Width) / 2;

            // Each label is placed below the previous one's Bottom. Wrapped text that grows a
            // label pushes everything after it down.
            lblMakeSure.Top = lblCast.Bottom + DpiHelper.GetScaledValue(24, ScaleXY.Y);

            lblSameWIFI.Top = lblMakeSure.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y);

            lblCodeIsRight.Top = lblSameWIFI.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y);

            lblAPIsolation.Top = lblCodeIsRight.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y);

            // Puts the help icon just past the right edge of the last label, aligned with its top.
            btnHelp.Location = new Point(lblAPIsolation.Right, lblAPIsolation.Top);

            // Refreshes the button's width before reading it, so centring uses the width that fits
            // the new text.
            btnOK.UpdateWidth();
            btnOK.Location = new Point((Width - btnOK.Width) / 2, lblAPIsolation.Bottom + DpiHelper.GetScaledValue(60, ScaleXY.Y));

            // Fits the form's height to its content, ending 40 scaled pixels below the button.
            Height = btnOK.Bottom + DpiHelper.GetScaledValue(40, ScaleXY.Y);
            ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            lblCast.Text = LangEx.Get("CastFailed");
            lblMakeSure.Text = LangEx.Get("PleaseMakeSure");
            lblSameWIFI.Text = LangEx.Get("DeviceInSameWifi");
            lblCodeIsRight.Text = LangEx.Get("CastCodeIsRight");
            lblAPIsolation.Text = LangEx.Get("IsolationIsOff");
            btnOK.TextStr = LangEx.Get("IGotIt");

            // Lays out only after every text is assigned, because the positions depend on the
            // final label and button sizes.
            UpdateLayout();
        }

        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new ZenbeVex.Controls.RoundButton();
            this.lblAPIsolation = new System.Windows.Forms.Label();
            this.lblCodeIsRight = new System.Windows.Forms.Label();
            this.lblSameWIFI = new System.Windows.Forms.Label();
            this.lblMakeSure = new System.Windows.Forms.Label();
            this.lblCast = new System.Windows.Forms.Label();
            this.btnHelp = new ZenbeVex.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AutoWidth = false;
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.CustomFont = false;
            this.btnOK.DownImage = null;
            this.btnOK.Font = new System.Drawing.Font("Arial", 10.5F);
            this.btnOK.HoverImage = null;
            this.btnOK.HPadding = 30;
            this.btnOK.ImageSize = new System.Drawing.Size(0, 0);
            this.btnOK.Location = new System.Drawing.Point(64, 247);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalImage = null;
            this.btnOK.Size = new System.Drawing.Size(120, 30);
            this.btnOK.TabIndex = 10;
            this.btnOK.TextStr = "Got it";
            this.btnOK.RegionClick += new System.EventHandler(this.btnOK_RegionClick);
            // 
            // lblAPIsolation
            // 
            this.lblAPIsolation.AutoSize = true;
            this.lblAPIsolation.Location = new System.Drawing.Point(48, 197);
            this.lblAPIsolation.Name = "lblAPIsolation";
            this.lblAPIsolation.Size = new System.Drawing.Size(119, 12);
            this.lblAPIsolation.TabIndex = 4;
            this.lblAPIsolation.Text = "AP isolation is off";
            // 
            // lblCodeIsRight
            // 
            this.lblCodeIsRight.AutoSize = true;
            this.lblCodeIsRight.Location = new System.Drawing.Point(48, 158);
            this.lblCodeIsRight.Name = "lblCodeIsRight";
            this.lblCodeIsRight.Size = new System.Drawing.Size(83, 12);
            this.lblCodeIsRight.TabIndex = 3;
            this.lblCodeIsRight.Text = "Code is right";
            // 
            // lblSameWIFI
            // 
            this.lblSameWIFI.AutoSize = true;
            this.lblSameWIFI.Location = new System.Drawing.Point(48, 116);
            this.lblSameWIFI.Name = "lblSameWIFI";
            this.lblSameWIFI.Size = new System.Drawing.Size(149, 12);
            this.lblSameWIFI.TabIndex = 2;
            this.lblSameWIFI.Text = "Devices are in same WIFI";
            // 
            // lblMakeSure
            // 
            this.lblMakeSure.AutoSize = true;
            this.lblMakeSure.Location = new System.Drawing.Point(40, 84);
            this.lblMakeSure.Name = "lblMakeSure";
            this.lblMakeSure.Size = new System.Drawing.Size(59, 12);
            this.lblMakeSure.TabIndex = 1;
            this.lblMakeSure.Text = "Make sure";
            // 
            // lblCast
            // 
            this.lblCast.AutoSize = true;
            this.lblCast.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(124)))), ((int)(((byte)(125)))));
            this.lblCast.Location = new System.Drawing.Point(96, 48);
            this.lblCast.Name = "lblCast";
            this.lblCast.Size = new System.Drawing.Size(71, 12);
            this.lblCast.TabIndex = 0;
            this.lblCast.Text = "Cast failed";
            // 
            // btnHelp
            // 
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.ImageDown = null;
            this.btnHelp.ImageHover = null;
            this.btnHelp.ImageNormal = null;
            this.btnHelp.Location = new System.Drawing.Point(181, 193);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(16, 16);
            this.btnHelp.TabIndex = 11;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // MirrorFailedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 388);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblAPIsolation);
            this.Controls.Add(this.lblCodeIsRight);
            this.Controls.Add(this.lblSameWIFI);
            this.Controls.Add(this.lblMakeSure);
            this.Controls.Add(this.lblCast);
            this.Name = "MirrorFailedForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mirror Failed";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZenbeVex.Controls.RoundButton btnOK;
        private System.Windows.Forms.Label lblCast;
        private System.Windows.Forms.Label lblMakeSure;
        private System.Windows.Forms.Label lblSameWIFI;
        private System.Windows.Forms.Label lblCodeIsRight;
        private System.Windows.Forms.Label lblAPIsolation;
        private Controls.ImageButton btnHelp;
    }
}
