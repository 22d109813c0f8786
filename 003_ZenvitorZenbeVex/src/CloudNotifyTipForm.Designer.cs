using Zenvitor.ZenbeVex.Mirror.CloudLib;
using System;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    partial class CloudNotifyTipForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.durationsTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 25;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // durationsTimer
            // 
            this.durationsTimer.Interval = 1000;
            this.durationsTimer.Tick += new System.EventHandler(this.durationsTimer_Tick);
            // 
            // CloudNotifyTipForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(375, 144);
            this.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.Name = "CloudNotifyTipForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CloudTipForm";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Timer timer;
        private Timer durationsTimer;
    }
}
