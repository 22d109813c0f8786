using System;
using System.IO;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Shown when a recording has finished: the saved file, with a button that opens its folder
    /// with the file selected.
    /// </summary>
    public class RecVideoResultForm : PopupForm
    {
        private string file;

        private System.ComponentModel.IContainer components = null;
        private PictureBox picIcon;
        private Label lblTitle;
        private Label lblFile;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnOpenFolder;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnOk;

        /// <summary>
        /// verifyFile is set when the name is the recorder's file for the session rather than the
        /// completed media info's; the file is then checked, and a missing one is reported as a
        /// failed recording.
        /// </summary>
        public static void ShowResult(string file, bool verifyFile, IWin32Window owner)
        {
            bool saved = !string.IsNullOrEmpty(file) && (!verifyFile || File.Exists(file));
            using (var form = new RecVideoResultForm(saved ? file : ""))
            {
                var ownerForm = owner as Form;
                form.StartPosition = ownerForm == null || !ownerForm.Visible || ownerForm.WindowState == FormWindowState.Minimized
                    ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.ShowDialog(owner);
            }
        }

        private RecVideoResultForm(string file)
        {
            InitializeComponent();
            this.file = file;
            picIcon.Image = string.IsNullOrEmpty(file) ? ResMgr.Table.MessageBoxError : ResMgr.Table.MessageBoxInfo;
            lblTitle.Font = Fonts.Font16Bold;
            lblFile.Font = Fonts.Font12;
            lblFile.MaximumSize = DpiHelper.GetScaledSize(300, 0);
            lblTitle.Text = LangEx.Get(string.IsNullOrEmpty(file) ? "RecordFailed" : "RecordSaved");
            lblFile.Text = file;
            btnOpenFolder.TextStr = LangEx.Get("OpenFolder");
            btnOk.TextStr = LangEx.Get("OK");
            btnOpenFolder.Visible = !string.IsNullOrEmpty(file);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblTitle.Left = (Width - lblTitle.Width) / 2;
            lblFile.Left = (Width - lblFile.Width) / 2;
            lblFile.Top = lblTitle.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);
            btnOpenFolder.Top = btnOk.Top = lblFile.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            if (!btnOpenFolder.Visible)
            {
                btnOk.Left = (Width - btnOk.Width) / 2;
            }
            Height = btnOk.Bottom + DpiHelper.GetScaledValue(24, ScaleXY.Y);
        }

        private void btnOpenFolder_RegionClick(object sender, EventArgs e)
        {
            FileDirectoryHelper.OpenDirectory(Path.GetDirectoryName(file), file);
            DialogResult = DialogResult.OK;
        }

        private void btnOk_RegionClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblFile = new System.Windows.Forms.Label();
            this.btnOpenFolder = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.btnOk = new Zenvitor.ZenbeVex.Controls.RoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(145, 30);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(34, 34);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picIcon.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(120, 80);
            this.lblTitle.Name = "lblTitle";
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.ForeColor = System.Drawing.Color.FromArgb(0x66, 0x66, 0x66);
            this.lblFile.Location = new System.Drawing.Point(60, 110);
            this.lblFile.Name = "lblFile";
            this.lblFile.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.AutoWidth = false;
            this.btnOpenFolder.BackColor = System.Drawing.Color.Transparent;
            this.btnOpenFolder.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidBlue;
            this.btnOpenFolder.Location = new System.Drawing.Point(36, 160);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(110, 32);
            this.btnOpenFolder.RegionClick += new System.EventHandler(this.btnOpenFolder_RegionClick);
            // 
            // btnOk
            // 
            this.btnOk.AutoWidth = false;
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.HollowedGray;
            this.btnOk.Location = new System.Drawing.Point(178, 160);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 32);
            this.btnOk.RegionClick += new System.EventHandler(this.btnOk_RegionClick);
            // 
            // RecVideoResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(324, 220);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picIcon);
            this.Name = "RecVideoResultForm";
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
