namespace Zenvitor.ZenbeVex.Controls
{
    partial class UsbDebugHelpOldPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Zenvitor.ZenbeVex.Controls.WebBrowerEx browserOnline;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.browserOnline = new Zenvitor.ZenbeVex.Controls.WebBrowerEx();
            this.SuspendLayout();
            // 
            // browserOnline
            // 
            this.browserOnline.AllowWebBrowserDrop = false;
            this.browserOnline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browserOnline.IsWebBrowserContextMenuEnabled = false;
            this.browserOnline.Location = new System.Drawing.Point(0, 0);
            this.browserOnline.MinimumSize = new System.Drawing.Size(20, 20);
            this.browserOnline.Name = "browserOnline";
            this.browserOnline.ScriptErrorsSuppressed = true;
            this.browserOnline.ScrollBarsEnabled = false;
            this.browserOnline.Size = new System.Drawing.Size(360, 590);
            this.browserOnline.TabIndex = 6;
            this.browserOnline.Visible = false;
            this.browserOnline.WebBrowserShortcutsEnabled = false;
            this.browserOnline.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.browserOnline_DocumentCompleted);
            // 
            // UsbDebugHelpOldPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.browserOnline);
            this.Name = "UsbDebugHelpOldPanel";
            this.Size = new System.Drawing.Size(360, 590);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
