/*
 * Draws a pill-shaped two-option toggle whose left and right halves each carry an optional icon
 * and label, with SelectedIndex recording which half is chosen. OnLoad and later size changes
 * build a rounded path and fill region for each half. OnPaint fills and outlines them, choosing
 * colours from the selection and from per-half hover and press flags set by the mouse handlers. A
 * left click on a hovered half changes SelectedIndex, which repaints and raises
 * SelectedIndexChanged. UpdateWidth gives both halves the wider of their measured contents, so the
 * divider stays at the centre.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
	[System.ComponentModel.DefaultEvent("SelectedIndexChanged")]
    public class DoubleRoundButton : UserControl
    {
		#region Data
		
		/// <summary>
		/// Smallest width UpdateWidth allows for each half.
		/// </summary>
		private static readonly int minHalfWidth = DpiHelper.GetScaledValue(100, ScaleXY.X);
		/// <summary>
		/// Size at which icons are drawn; it is also added to a half's width when that half has
		/// both images.
		/// </summary>
		private static readonly Size imageSize = DpiHelper.GetScaledSize(18, 18);
		
		private static readonly StringFormat textFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
		
		private static readonly Pen normalBorderPen = new Pen(Color.FromArgb(153, 153, 153));
		private static readonly Pen hoverBorderPen = new Pen(Color.FromArgb(34, 171, 255));
		private static readonly Pen selectedBorderPen = new Pen(Color.FromArgb(68, 68, 68));
		
		private static readonly Brush normalBackBrush = Brushes.White;
		private static readonly Brush hoverBackBrush = new SolidBrush(Color.FromArgb(34, 171, 255));
		private static readonly Brush selectedBackBrush = new SolidBrush(Color.FromArgb(68, 68, 68));
		
		private static readonly Brush normalTextBrush = new SolidBrush(Color.FromArgb(102, 102, 102));
		private static readonly Brush selectedTextBrush = Brushes.White;
		
		/// <summary>
		/// Outline and fill area of each half, built by UpdateRegions and replaced on every resize;
		/// null before the control loads, which OnPaint checks.
		/// </summary>
		private GraphicsPath leftBorder;
		private GraphicsPath rightBorder;
		private Region leftRegion;
		private Region rightRegion;
		
		public enum Index
		{
			Left,
			Right
		}
		
		/// <summary>
		/// Starts as Left, the enum's first value, without raising SelectedIndexChanged.
		/// </summary>
		private Index selectedIndex;
		
		private bool mouseOnLeft;
		private bool mouseDownLeft;
		
		private bool mouseOnRight;
		private bool mouseDownRight;
		
		private System.ComponentModel.IContainer components = null;
		
		#endregion
		
		#region Properties
		
		public Index SelectedIndex
		{
			get { return this.selectedIndex; }
			set
			{
				// Only a real change repaints and raises the event, so clicking the half that is
				// already selected does nothing.
				if(this.selectedIndex != value) {
					this.selectedIndex = value;
					this.Invalidate();
					SelectedIndexChanged(this, EventArgs.Empty);
				}
			}
		}
		
		/// <summary>
		/// Each of the four hover and press flags repaints only when its value changes, so repeated
		/// moves inside one half cause no redraw.
		/// </summary>
		private bool MouseOnLeft
		{
			get { return this.mouseOnLeft; }
			set
			{
				if (this.mouseOnLeft != value) {
					this.mouseOnLeft = value;
					this.Invalidate();
				}
			}
		}
		
		private bool MouseDownLeft
		{
			get { return this.mouseDownLeft; }
			set
			{
				if (this.mouseDownLeft != value) {
					this.mouseDownLeft = value;
					this.Invalidate();
				}
			}
		}
		
		private bool MouseOnRight
		{
			get { return this.mouseOnRight; }
			set
			{
				if (this.mouseOnRight != value) {
					this.mouseOnRight = value;
					this.Invalidate();
				}
			}
		}
		
		private bool MouseDownRight
		{
			get { return this.mouseDownRight; }
			set
			{
				if (this.mouseDownRight != value) {
					this.mouseDownRight = value;
					this.Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Setting these labels neither repaints nor resizes; UpdateWidth must be called for the
		/// width to follow.
		/// </summary>
		public string LeftStr { get; set; }
		public string RightStr { get; set; }
		
		public Image LeftImageNormal { get; set; }
		public Image LeftImageSelected { get; set; }
		
		public Image RightImageNormal { get; set; }
		public Image RightImageSelected { get; set; }
		
		#endregion
		
		public event EventHandler SelectedIndexChanged = delegate { };
		
		static DoubleRoundButton()
		{
			textFormat.LineAlignment = StringAlignment.Center;
		}
		
		public DoubleRoundButton()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			UpdateRegions();
			// Subscribed after the first build so every later resize, including those made by
			// UpdateWidth, rebuilds the halves.
			this.SizeChanged += (object a, EventArgs d) => { UpdateRegions(); };
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			
			Rectangle rect = this.ClientRectangle;
			// The client area splits at Width / 2: with width 200, x 0 to 99 is the left half and
			// 100 to 199 the right; a position outside the client height clears both flags.
			if(e.Y >= rect.Top && e.Y < rect.Bottom) {
				this.MouseOnLeft = e.X >= rect.Left && e.X < rect.Left + rect.Width / 2;
				this.MouseOnRight = e.X >= rect.Left + rect.Width / 2 && e.X < rect.Right;
			}
			else {
				this.MouseOnLeft = this.MouseOnRight = false;
			}
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			
			// Only the left button marks a half as pressed, while OnMouseUp clears both flags for
			// any button.
			if(e.Button == MouseButtons.Left) {
				Rectangle rect = this.ClientRectangle;
				if(e.Y >= rect.Top && e.Y < rect.Bottom) {
					this.MouseDownLeft = e.X >= rect.Left && e.X < rect.Left + rect.Width / 2;
					this.MouseDownRight = e.X >= rect.Left + rect.Width / 2 && e.X < rect.Right;
				}
				else {
					this.MouseDownLeft = this.MouseDownRight = false;
				}
			}
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			
			this.MouseDownLeft = this.MouseDownRight = false;
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			
			this.MouseOnLeft = this.MouseOnRight = false;
		}
		
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			
			// Selection follows the hover flags rather than the press flags, so it goes to the
			// half the pointer is over when the click is reported.
			if(e.Button == MouseButtons.Left) {
				if(this.MouseOnLeft) {
					this.SelectedIndex = Index.Left;
				}
				else if(this.MouseOnRight) {
					this.SelectedIndex = Index.Right;
				}
			}
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			
			// Antialiasing smooths the rounded ends of both outlines.
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			
			if(leftRegion != null) {
				// Each half uses the dark style when pressed or selected, otherwise the blue style
				// when hovered, otherwise white with a grey border.
				Brush backBrush = (this.MouseDownLeft || this.SelectedIndex == Index.Left) ? selectedBackBrush : this.MouseOnLeft ? hoverBackBrush : normalBackBrush;
				e.Graphics.FillRegion(backBrush, leftRegion);
			}
			if(leftBorder != null) {
				Pen borderPen = (this.MouseDownLeft || this.SelectedIndex == Index.Left) ? selectedBorderPen : this.MouseOnLeft ? hoverBorderPen : normalBorderPen;
				e.Graphics.DrawPath(borderPen, leftBorder);
			}
			
			if(rightRegion != null) {
				Brush backBrush = (this.MouseDownRight || this.SelectedIndex == Index.Right) ? selectedBackBrush : this.MouseOnRight ? hoverBackBrush : normalBackBrush;
				e.Graphics.FillRegion(backBrush, rightRegion);
			}
			if(rightBorder != null) {
				Pen borderPen = (this.MouseDownRight || this.SelectedIndex == Index.Right) ? selectedBorderPen : this.MouseOnRight ? hoverBorderPen : normalBorderPen;
				e.Graphics.DrawPath(borderPen, rightBorder);
			}
			
			// Icons and labels are drawn last so they sit on top of the fills.
			DrawImageAndText(e.Graphics);
		}
		
		/// <summary>
		/// Only stores the images; a half's icon counts toward UpdateWidth only when both of its
		/// images are set.
		/// </summary>
		public void SetImages(Image leftImgNormal, Image leftImgSelected, Image rightImgNormal, Image rightImgSelected)
		{
			this.LeftImageNormal = leftImgNormal;
			this.LeftImageSelected = leftImgSelected;
			
			this.RightImageNormal = rightImgNormal;
			this.RightImageSelected = rightImgSelected;
		}
		
		/// <summary>
		/// Both halves get the larger of the two measured widths, at least minHalfWidth, so the
		/// divider sits at the centre. If the left measures 134 and the right 96, each half is 134
		/// and the control becomes 268 wide.
		/// </summary>
		public void UpdateWidth()
		{
			int lw = CalcHalfWidthWithString(this.LeftStr, this.LeftImageNormal != null && this.LeftImageSelected != null);
			int rw = CalcHalfWidthWithString(this.RightStr, this.RightImageNormal != null && this.RightImageSelected != null);
			
			int hw = lw > rw ? lw : rw;
			if(hw < minHalfWidth) {
				hw = minHalfWidth;
			}
			
			this.Width = hw * 2;
		}
		
		private void DrawImageAndText(Graphics graphics)
		{
			// A half shows its selected icon and white text whenever it is hovered, pressed or
			// selected, although hover alone has its own background colour.
			Image leftImg = (this.MouseDownLeft || this.MouseOnLeft || this.SelectedIndex == Index.Left) ? this.LeftImageSelected : this.LeftImageNormal;
			if(leftImg != null) {
				// The icon sits a scaled 28 pixels into its half and is centred vertically.
				Rectangle leftImgRect = new Rectangle(this.ClientRectangle.Left + DpiHelper.GetScaledValue(28, ScaleXY.X), this.ClientRectangle.Top + (this.ClientSize.Height - imageSize.Height) / 2,
				                                      imageSize.Width, imageSize.Height);
				graphics.DrawImage(leftImg, leftImgRect);
			}
			
			if(!string.IsNullOrEmpty(this.LeftStr)) {
				Brush textBrush = (this.MouseDownLeft || this.MouseOnLeft || this.SelectedIndex == Index.Left) ? selectedTextBrush : normalTextBrush;
				// Text starts a scaled 32 pixels into its half and moves right by the icon width
				// when an icon was drawn; vertical centring comes from the static LineAlignment.
				Rectangle textRect = new Rectangle(this.ClientRectangle.Left + DpiHelper.GetScaledValue(32, ScaleXY.X), this.ClientRectangle.Top, this.ClientRectangle.Width, this.ClientRectangle.Height);
				
				if(leftImg != null) {
					textRect.X += imageSize.Width;
				}
				
				graphics.DrawString(this.LeftStr, Fonts.Font12, textBrush, textRect, textFormat);
			}
			
			Image rightImg = (this.MouseDownRight || this.MouseOnRight || this.SelectedIndex == Index.Right) ? this.RightImageSelected : this.RightImageNormal;
			if(rightImg != null) {
				// Same offsets as the left side, measured from the centre line.
				Rectangle rightImgRect = new Rectangle(this.ClientRectangle.Left + this.ClientRectangle.Width / 2 + DpiHelper.GetScaledValue(28, ScaleXY.X), this.ClientRectangle.Top + (this.ClientSize.Height - imageSize.Height) / 2,
				                                       imageSize.Width, imageSize.Height);
				graphics.DrawImage(rightImg, rightImgRect);
			}
			
			if(!string.IsNullOrEmpty(this.RightStr)) {
				Brush textBrush = (this.MouseDownRight || this.MouseOnRight || this.SelectedIndex == Index.Right) ? selectedTextBrush : normalTextBrush;
				Rectangle textRect = new Rectangle(this.ClientRectangle.Left + this.ClientRectangle.Width / 2 + DpiHelper.GetScaledValue(32, ScaleXY.X), this.ClientRectangle.Top, this.ClientRectangle.Width, this.ClientRectangle.Height);
				
				if(rightImg != null) {
					textRect.X += imageSize.Width;
				}
				
				graphics.DrawString(this.RightStr, Fonts.Font12, textBrush, textRect, textFormat);
			}
		}
		
		/// <summary>
		/// Returns a scaled base of 56 pixels, plus the icon width when hasImage is set, plus the
		/// label's width measured in Font12 with the drawing format; a null or empty string adds
		/// nothing.
		/// </summary>
		private int CalcHalfWidthWithString(string str, bool hasImage)
		{
			int width = DpiHelper.GetScaledValue(56, ScaleXY.X);
			
			if(hasImage) {
				width += imageSize.Width;
			}
			
			if(!string.IsNullOrEmpty(str)) {
				// Measuring needs a Graphics from the control, which is disposed right after.
				using(Graphics g = this.CreateGraphics()) {
					width += g.MeasureString(str, Fonts.Font12, 2000, textFormat).ToSize().Width;
				}
			}
			
			return width;
		}
		
		/// <summary>
		/// Builds each half as a half-circle end joined to a straight-edged box that meets the
		/// other at the centre line. The radius is Height / 2 - 1, and shapes span Top + 1 to
		/// Bottom - 1 so the outline stays inside; with height 26 the radius is 12 and the arc box
		/// is 24 square, from y 1 to 25.
		/// </summary>
		private void UpdateRegions()
		{
			Rectangle rectClt = this.ClientRectangle;
			
			int hdi = rectClt.Height / 2 - 1;
			int top = rectClt.Top + 1;
			int bottom = rectClt.Bottom - 1;
			
			if(leftBorder != null) {
				leftBorder.Dispose();
			}
			if(leftRegion != null) {
				leftRegion.Dispose();
			}
			leftBorder = new GraphicsPath();
			// GDI+ measures angles clockwise from the positive x-axis, so starting at 90 and
			// sweeping 180 runs from the bottom through the leftmost point to the top.
			leftBorder.AddArc(rectClt.Left, top, hdi * 2, hdi * 2, 90, 180);
			leftBorder.AddLine(rectClt.Left + hdi, top, rectClt.Left + rectClt.Width / 2, top);
			leftBorder.AddLine(rectClt.Left + rectClt.Width / 2, top, rectClt.Left + rectClt.Width / 2, bottom);
			leftBorder.AddLine(rectClt.Left + rectClt.Width / 2, bottom, rectClt.Left + hdi, bottom);
			// Closing the figure joins the bottom line back to the arc's start.
			leftBorder.CloseFigure();
			leftRegion = new Region(leftBorder);
			
			if(rightBorder != null) {
				rightBorder.Dispose();
			}
			if(rightRegion != null) {
				rightRegion.Dispose();
			}
			rightBorder = new GraphicsPath();
			// The right arc starts at the top, 270 degrees, and sweeps through the rightmost point
			// to the bottom; its box ends at Right - 1, so with width 200 it covers x 175 to 199.
			rightBorder.AddArc(rectClt.Right - 1 - hdi * 2, top, hdi * 2, hdi * 2, 270, 180);
			rightBorder.AddLine(rectClt.Right - 1 - hdi, bottom, rectClt.Left + rectClt.Width / 2, bottom);
			// Both halves include the vertical line at Width / 2, so their borders share the
			// divider.
			rightBorder.AddLine(rectClt.Left + rectClt.Width / 2, bottom, rectClt.Left + rectClt.Width / 2, top);
			rightBorder.AddLine(rectClt.Left + rectClt.Width / 2, top, rectClt.Right - 1 - hdi, top);
			rightBorder.CloseFigure();
			rightRegion = new Region(rightBorder);
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null) {
				components.Dispose();
			}
			// Paths and regions hold GDI+ resources and are released here together with the
			// container.
			if(disposing) {
				if(leftBorder != null) {
					leftBorder.Dispose();
				}
				if(leftRegion != null) {
					leftRegion.Dispose();
				}
				if(rightBorder != null) {
					rightBorder.Dispose();
				}
				if(rightRegion != null) {
					rightRegion.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Default design size of 200 by 26; UpdateWidth later replaces the width.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DoubleRoundButton
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Name = "DoubleRoundButton";
			this.Size = new Size(200, 26);
			this.ResumeLayout(false);
		}
	}
}
