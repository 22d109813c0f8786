namespace Zenvitor.ZenbeVex
{
    partial class AppMainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyIconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiShowMainWin = new Zenvitor.ZenbeVex.Controls.ToolStripMenuItemEx();
            this.tsmiTopmost = new Zenvitor.ZenbeVex.Controls.ToolStripMenuItemEx();
            this.seperator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCheckUpdate = new Zenvitor.ZenbeVex.Controls.ToolStripMenuItemEx();
            this.tsmiPurchase = new Zenvitor.ZenbeVex.Controls.ToolStripMenuItemEx();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRestart = new Zenvitor.ZenbeVex.Controls.ToolStripMenuItemEx();
            this.tsmiExit = new Zenvitor.ZenbeVex.Controls.ToolStripMenuItemEx();
            this.notifyIconMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.Text = "ZenbeVex";
            this.notifyIcon.Visible = true;
            // 
            // notifyIconMenu
            // 
            this.notifyIconMenu.DropShadowEnabled = false;
            this.notifyIconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiShowMainWin,
            this.tsmiTopmost,
            this.seperator1,
            this.tsmiCheckUpdate,
            this.tsmiPurchase,
            this.toolStripSeparator1,
            this.tsmiRestart,
            this.tsmiExit});
            this.notifyIconMenu.Name = "notifyIconMenu";
            this.notifyIconMenu.Size = new System.Drawing.Size(183, 208);
            // 
            // tsmiShowMainWin
            // 
            this.tsmiShowMainWin.BackColor = System.Drawing.Color.White;
            this.tsmiShowMainWin.Font = new System.Drawing.Font("Arial", 9F);
            this.tsmiShowMainWin.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tsmiShowMainWin.HoverBackColor = System.Drawing.Color.FromArgb(232, 246, 255);
            this.tsmiShowMainWin.HoverForeColor = System.Drawing.Color.FromArgb(34, 171, 255);
            this.tsmiShowMainWin.HoverImage = null;
            this.tsmiShowMainWin.Name = "tsmiShowMainWin";
            this.tsmiShowMainWin.NormalBackColor = System.Drawing.Color.White;
            this.tsmiShowMainWin.NormalForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tsmiShowMainWin.NormalImage = null;
            this.tsmiShowMainWin.Padding = new System.Windows.Forms.Padding(18, 6, 6, 6);
            this.tsmiShowMainWin.Size = new System.Drawing.Size(206, 32);
            this.tsmiShowMainWin.Text = "Show main window";
            this.tsmiShowMainWin.Click += new System.EventHandler(this.tsmiShowMainWin_Click);
            // 
            // tsmiTopmost
            // 
            this.tsmiTopmost.BackColor = System.Drawing.Color.White;
            this.tsmiTopmost.Font = new System.Drawing.Font("Arial", 9F);
            this.tsmiTopmost.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tsmiTopmost.HoverBackColor = System.Drawing.Color.FromArgb(232, 246, 255);
            this.tsmiTopmost.HoverForeColor = System.Drawing.Color.FromArgb(34, 171, 255);
            this.tsmiTopmost.HoverImage = null;
            this.tsmiTopmost.Name = "tsmiTopmost";
            this.tsmiTopmost.NormalBackColor = System.Drawing.Color.White;
            this.tsmiTopmost.NormalForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tsmiTopmost.NormalImage = null;
            this.tsmiTopmost.Padding = new System.Windows.Forms.Padding(18, 6, 6, 6);
            this.tsmiTopmost.Size = new System.Drawing.Size(206, 32);
            this.tsmiTopmost.Text = "Topmost";
            this.tsmiTopmost.Click += new System.EventHandler(this.tsmiTopmost_Click);
            // 
            // seperator1
            // 
            this.seperator1.Name = "seperator1";
            this.seperator1.Size = new System.Drawing.Size(179, 6);
            // 
            // tsmiCheckUpdate
            // 
            this.tsmiCheckUpdate.BackColor = System.Drawing.Color.White;
            this.tsmiCheckUpdate.Font = new System.Drawing.Font("Arial", 9F);
            this.tsmiCheckUpdate.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tsmiCheckUpdate.HoverBackColor = System.Drawing.Color.FromArgb(232, 246, 255);
            this.tsmiCheckUpdate.HoverForeColor = System.Drawing.Color.FromArgb(34, 171, 255);
            this.tsmiCheckUpdate.HoverImage = null;
            this.tsmiCheckUpdate.Name = "tsmiCheckUpdate";
            this.tsmiCheckUpdate.NormalBackColor = System.Drawing.Color.White;
            this.tsmiCheckUpdate.NormalForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tsmiCheckUpdate.NormalImage = null;
            this.tsmiCheckUpdate.Padding = new System.Windows.Forms.Padding(18, 6, 6, 6);
            this.tsmiCheckUpdate.Size = new System.Drawing.Size(206, 32);
            this.tsmiCheckUpdate.Text = "Check for update";
            this.tsmiCheckUpdate.Click += new System.EventHandler(this.tsmiCheckUpdate_Click);
            // 
            // tsmiPurchase
            // 
            this.tsmiPurchase.BackColor = System.Drawing.Color.White;
            this.tsmiPurchase.Font = new System.Drawing.Font("Arial", 9F);
            this.tsmiPurchase.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tsmiPurchase.HoverBackColor = System.Drawing.Color.FromArgb(232, 246, 255);
            this.tsmiPurchase.HoverForeColor = System.Drawing.Color.FromArgb(34, 171, 255);
            this.tsmiPurchase.HoverImage = null;
            this.tsmiPurchase.Name = "tsmiPurchase";
            this.tsmiPurchase.NormalBackColor = System.Drawing.Color.White;
            this.tsmiPurchase.NormalForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tsmiPurchase.NormalImage = null;
            this.tsmiPurchase.Padding = new System.Windows.Forms.Padding(18, 6, 6, 6);
            this.tsmiPurchase.Size = new System.Drawing.Size(206, 32);
            this.tsmiPurchase.Text = "Purchase";
            this.tsmiPurchase.Click += new System.EventHandler(this.tsmiPurchase_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(179, 6);
            // 
            // tsmiRestart
            // 
            this.tsmiRestart.BackColor = System.Drawing.Color.White;
            this.tsmiRestart.Font = new System.Drawing.Font("Arial", 9F);
            this.tsmiRestart.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tsmiRestart.HoverBackColor = System.Drawing.Color.FromArgb(232, 246, 255);
            this.tsmiRestart.HoverForeColor = System.Drawing.Color.FromArgb(34, 171, 255);
            this.tsmiRestart.HoverImage = null;
            this.tsmiRestart.Name = "tsmiRestart";
            this.tsmiRestart.NormalBackColor = System.Drawing.Color.White;
            this.tsmiRestart.NormalForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tsmiRestart.NormalImage = null;
            this.tsmiRestart.Padding = new System.Windows.Forms.Padding(18, 6, 6, 6);
            this.tsmiRestart.Size = new System.Drawing.Size(206, 32);
            this.tsmiRestart.Text = "Restart";
            this.tsmiRestart.Click += new System.EventHandler(this.tsmiRestart_Click);
            // 
            // tsmiExit
            // 
            this.tsmiExit.BackColor = System.Drawing.Color.White;
            this.tsmiExit.Font = new System.Drawing.Font("Arial", 9F);
            this.tsmiExit.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tsmiExit.HoverBackColor = System.Drawing.Color.FromArgb(232, 246, 255);
            this.tsmiExit.HoverForeColor = System.Drawing.Color.FromArgb(34, 171, 255);
            this.tsmiExit.HoverImage = null;
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.NormalBackColor = System.Drawing.Color.White;
            this.tsmiExit.NormalForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tsmiExit.NormalImage = null;
            this.tsmiExit.Padding = new System.Windows.Forms.Padding(18, 6, 6, 6);
            this.tsmiExit.Size = new System.Drawing.Size(206, 32);
            this.tsmiExit.Text = "Exit";
            this.tsmiExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // AppMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "AppMainForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AppMainForm";
            this.notifyIconMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip notifyIconMenu;
        private System.Windows.Forms.ToolStripSeparator seperator1;
        private Zenvitor.ZenbeVex.Controls.ToolStripMenuItemEx tsmiExit;
        private Zenvitor.ZenbeVex.Controls.ToolStripMenuItemEx tsmiShowMainWin;
        private Zenvitor.ZenbeVex.Controls.ToolStripMenuItemEx tsmiTopmost;
        private Zenvitor.ZenbeVex.Controls.ToolStripMenuItemEx tsmiCheckUpdate;
        private Zenvitor.ZenbeVex.Controls.ToolStripMenuItemEx tsmiPurchase;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private Zenvitor.ZenbeVex.Controls.ToolStripMenuItemEx tsmiRestart;
    }
}
