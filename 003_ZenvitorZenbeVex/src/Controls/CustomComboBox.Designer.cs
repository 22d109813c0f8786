namespace Zenvitor.ZenbeVex.Controls
{
    partial class CustomComboBox
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.meuDropdown = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // meuDropdown
            // 
            this.meuDropdown.Name = "meuDropdown";
            this.meuDropdown.Size = new System.Drawing.Size(61, 4);
            this.meuDropdown.Opening += new System.ComponentModel.CancelEventHandler(this.meuDropdown_Opening);
            // 
            // CustomComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DoubleBuffered = true;
            
            this.Name = "CustomComboBox";
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.ContextMenuStrip meuDropdown;
    }
}
