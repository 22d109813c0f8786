/*
 * Draws one row of the device list as a single line of text, the device's Model or, when that is
 * empty, its ID, with hover and pressed feedback. Mouse handlers set two private flags whose
 * setters repaint only on change, and OnPaint picks the background and text colour from them. A
 * device whose ControlState is anything other than DeviceInfo.NotControllable is always drawn in
 * grey.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Zenvitor.ZenbeVex.Mirror;

namespace Zenvitor.ZenbeVex.Controls
{
	[System.ComponentModel.DefaultEvent("Click")]
    public class DeviceListItem : UserControl
    {
		/// <summary>
		/// Background used while the pointer is over the row or pressing it.
		/// </summary>
		private static readonly Brush selectedBackBrush = new SolidBrush(Color.FromArgb(244, 251, 255));
		private static readonly Brush normalTextBrush = new SolidBrush(Color.FromArgb(68, 68, 68));
		private static readonly Brush hoverTextBrush = new SolidBrush(Color.FromArgb(34, 171, 255));
		private static readonly Brush downTextBrush = new SolidBrush(Color.FromArgb(13, 118, 216));
		private static readonly Brush disableTextBrush = new SolidBrush(Color.FromArgb(153, 153, 153));
		/// <summary>
		/// Single-line, unclipped text; the static constructor adds left alignment and vertical
		/// centring.
		/// </summary>
		private static readonly StringFormat textFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
		private static readonly int hspcing = DpiHelper.GetScaledValue(14, ScaleXY.X);
		
		private System.ComponentModel.IContainer components = null;
        
        private DeviceInfo deviceData;
        public DeviceInfo DeviceData
        {
        	get { return this.deviceData; }
        	// Repaints only when a different device is assigned.
        	set {
        		if(this.deviceData != value) {
	        		this.deviceData = value;
					this.Invalidate();
				}
        	}
        }
		
		private bool mouseIsHover;
		private bool MouseIsHover 
		{
			get { return this.mouseIsHover; }
			set {
				if(this.mouseIsHover != value) {
					this.mouseIsHover = value;
					this.Invalidate();
				}
			}
		}
		
		private bool mouseIsDown;
		private bool MouseIsDown
		{
			get { return this.mouseIsDown; }
			set {
				if(this.mouseIsDown != value) {
					this.mouseIsDown = value;
					this.Invalidate();
				}
			}
		}

		static DeviceListItem()
		{
			textFormat.Alignment = StringAlignment.Near;
			textFormat.LineAlignment = StringAlignment.Center;
			
		}
		/// <summary>
		/// Parameterless constructor; the list creates rows through the DeviceInfo overload below.
		/// </summary>
		public DeviceListItem()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        
        public DeviceListItem(DeviceInfo data) : this()
        {
        	DeviceData = data;
        }
        
        #region Override methods
        
        protected override void OnMouseEnter(EventArgs e)
        {
        	base.OnMouseEnter(e);
        	
        	MouseIsHover = true;
        }
        
        protected override void OnMouseLeave(EventArgs e)
        {
        	base.OnMouseLeave(e);
        	
        	MouseIsHover = false;
        }
        
        protected override void OnMouseDown(MouseEventArgs e)
        {
        	base.OnMouseDown(e);
        	
        	// Only the left button counts as pressed, matching OnMouseUp.
        	if(e.Button == MouseButtons.Left) {
        		MouseIsDown = true;
        	}
        }
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			
			if(e.Button == MouseButtons.Left) {
				MouseIsDown = false;
			}
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			
			if(this.MouseIsHover || MouseIsDown) {
				e.Graphics.FillRectangle(selectedBackBrush, this.ClientRectangle);
			}
			
			if(this.DeviceData != null) {
				Brush textBrush;
				// Text colour precedence: grey for any state other than NotControllable; otherwise
				// pressed, then hover, then normal.
				if(this.DeviceData.ControlState != DeviceInfo.NotControllable) {
					textBrush = disableTextBrush;
				}
				else {
					textBrush = this.MouseIsDown ? downTextBrush : (this.MouseIsHover ? hoverTextBrush : normalTextBrush);
				}
				
				// The text box starts hspcing from the left and spans the full height, so the
				// centred line alignment puts the text in the middle of the row.
				e.Graphics.DrawString(!string.IsNullOrEmpty(this.DeviceData.Model) ? this.DeviceData.Model : this.DeviceData.ID, Fonts.Font14, textBrush, 
				                      new Rectangle(hspcing, 0, this.Width - hspcing, this.Height), textFormat);
				
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#endregion
		
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DeviceListItem
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			this.Name = "DeviceListItem";
			this.Size = new Size(200, 36);
			this.ResumeLayout(false);
		}
	}
}
