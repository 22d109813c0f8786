namespace Zenvitor.ZenbeVex
{
    partial class MirrorForm
    {
        private static System.Drawing.Pen titleStrPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(51, 51, 51));
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private int tickCount;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ToolTip toolTip;
        private FullscreenTipForm fullscreenTipForm;
        private FullscreenTipForm simpleModeTipForm;
        private System.Nullable<System.DateTime> mirrorStartTime;
        private bool contentSuspended;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // MirrorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(355, 326);
            this.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.MaximizeBox = false;
            this.Name = "MirrorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.ResumeLayout(false);

        }
        private void UpdateContentBoundsOnSizeChanged(object sender, System.EventArgs e)
        {
            if (!contentSuspended)
            {
                switch (contentForm)
                {
                    case AndroidMirrorContentForm _:
                        Zenvitor.ZenbeVex.Chromecast.ChromecastLib.LockSDLEx();
                        contentForm.Bounds = ContentFormBounds;
                        Zenvitor.ZenbeVex.Chromecast.ChromecastLib.UnLockSDLEx();
                        break;
                    default:
                        if (contentForm != null)
                        {
                            contentForm.Bounds = ContentFormBounds;
                        }
                        break;
                }
                log.DebugFormat("Content form size: {0}.", contentForm?.Size.ToString());
            }
        }
    }
}
