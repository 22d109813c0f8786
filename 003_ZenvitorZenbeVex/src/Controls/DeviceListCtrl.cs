/*
 * Shows a card-style list of devices under a header. The header switches, by Searching, between a
 * title with a refresh button and a spinning loading indicator with a searching label. Callers add
 * and remove DeviceInfo entries, and each becomes a DeviceListItem child stacked below the header.
 * UpdateLayout positions these rows and resizes the control to fit them. Painting fills a rounded
 * rectangle inset by shadowWidth, draws a shadow around it and, when not searching, separator
 * lines in the one-pixel gaps UpdateLayout leaves between rows. Clicking a row, or calling
 * ConnectFirstDevice, asks the hosting MirrorContentForm to start controlling that device.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using log4net;

using Zenvitor.ZenbeVex.Mirror;
using Zenvitor.Utils.ScreenRecorder.Imaging;


namespace Zenvitor.ZenbeVex.Controls
{
	public class DeviceListCtrl : UserControlEx
	{
		#region Data
		
		/// <summary>
		/// Width of the margin kept on every side for the drop shadow; the white card, header and
		/// rows all start inside it.
		/// </summary>
		private static readonly int shadowWidth = DpiHelper.GetScaledValue(12,ScaleXY.X);
		private static readonly int headerHeight = DpiHelper.GetScaledValue(36,ScaleXY.Y);
		private static readonly int itemHeight = DpiHelper.GetScaledValue(34,ScaleXY.Y);
		
		private static readonly Pen darkSeperatorPen = new Pen(Color.FromArgb(221, 221, 221));
		private static readonly Pen lightSeperatorPen = new Pen(Color.FromArgb(245, 245, 245));
		/// <summary>
		/// Lower bound for the height set by UpdateLayout, so an empty or short list still leaves
		/// room for the loading indicator and searching label.
		/// </summary>
		private static readonly int minHeight = DpiHelper.GetScaledValue(142,ScaleXY.Y);
	
		/// <summary>
		/// Rounded outline of the card, rebuilt by UpdateBorder on load and on every size change;
		/// null until the first load, in which case OnPaint skips the fill and shadow.
		/// </summary>
		private GraphicsPath border = null;
		
		/// <summary>
		/// Rows in display order, kept in step with Controls; the order decides both the layout and
		/// which device ConnectFirstDevice picks.
		/// </summary>
		private List<DeviceListItem> items = new List<DeviceListItem>();
	
		private bool searching;

		private log4net.ILog log = log4net.LogManager.GetLogger(typeof(DeviceListCtrl));
		
		private System.ComponentModel.IContainer components = null;
		private ImageButton btnRefresh;
		private Label lblTitle;
		private Label lblSearching;
		private CirclePictureBox picLoading;
		#endregion
		
		public event EventHandler RefreshClick = delegate { };
		
		public bool Searching
		{
			get { return this.searching; }
			set
			{
				// Only a real change updates the header, so setting the same value twice causes no
				// repaint.
				if(this.searching != value) {
					this.searching = value; 
					OnSearchingChanged();
				}
			}
		}
		
		public DeviceListCtrl()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			LoadVisualStyles();
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			// Applies the initial Searching value, which may still be the default false, to the
			// header controls' visibility.
			OnSearchingChanged();
			UpdateBorder();
			
			// Height changes made by UpdateLayout also land here; the nested pass computes the
			// same height, so no further SizeChanged is raised and the loop stops.
			this.SizeChanged += (object a, EventArgs d) => 
			{ 
				UpdateBorder();
				UpdateLayout();
			};
			
			// Text lookup is skipped in the designer; OnLanguageChanged also runs the first
			// UpdateLayout.
			if(!DesignMode) {
				OnLanguageChanged();
			}
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			
			if(border != null) {
				using(Region r = new Region(border)) {
					e.Graphics.FillRegion(Brushes.White, r);
				}
				// The shadow is drawn after the fill, around the same path, into the shadowWidth
				// margin.
				PathShadow.DrawShadow(e.Graphics, border, shadowWidth);
			}
			
			if(!this.Searching) {
				DrawSeperators(e.Graphics);
			}
		}

		/// <summary>
		/// Keeps the spinner turning only while shown and resets its angle when hidden, so each
		/// search starts from the same position.
		/// </summary>
		private void picLoading_VisibleChanged(object sender, EventArgs e)
		{
			if(picLoading.Visible) {
				picLoading.StartRotation();
			}
			else {
				picLoading.StopRotation();
				picLoading.ResetRotation();
			}
		}
		
		private void btnRefresh_Click(object sender, EventArgs e)
		{
            RefreshClick(this, EventArgs.Empty);
		}

		#region Public Methods
		
		public void AddDeviceItem(DeviceInfo ditem)
		{
			if(ditem == null) {
				return;
			}
			
			// Entries are compared with ==, so adding a device that is already listed is ignored.
			foreach(DeviceListItem item in items) {
				if(item.DeviceData == ditem) {
					return;
				}
			}
			
			DeviceListItem newitem = new DeviceListItem(ditem);
			this.Controls.Add(newitem);
			items.Add(newitem);
			
			newitem.Click += new EventHandler(OnDeviceListItemClick);
			
			UpdateLayout();
		}
		
		public void RemoveDeviceItem(DeviceInfo ditem)
		{
			if(ditem == null) {
				return;
			}
			
			DeviceListItem deleted = null;
			foreach(DeviceListItem item in items) {
				if(item.DeviceData == ditem) {
					deleted = item;
					break;
				}
			}
			
			if(deleted != null) {
				// A newly made delegate for the same instance method compares equal to the one
				// added, so this unsubscribes the handler.
				deleted.Click -= new EventHandler(OnDeviceListItemClick);
				items.Remove(deleted);
				this.Controls.Remove(deleted);
				// Layout is redone after removal so the remaining rows close the gap and the
				// height shrinks.
				deleted.Dispose();
				UpdateLayout();
			}
		}
		
		public void RemoveAllItems()
		{
			// Rows are detached and disposed in one batch under suspended layout; the list is
			// cleared after the loop because it cannot change while being enumerated.
			this.SuspendLayout();
			
			foreach(DeviceListItem item in items) {
				item.Click -= new EventHandler(OnDeviceListItemClick);
				this.Controls.Remove(item);
				item.Dispose();
			}
			items.Clear();
			
			this.ResumeLayout();
		}
		
		public void ConnectFirstDevice()
		{
			if(items.Count > 0) {
				// Passes checkState as true, whereas a click on a row passes false.
				ConnectOnItem(items[0], true);
			}
		}

		public void UpdateLanguage()
		{
			OnLanguageChanged();
		}
		
		#endregion
		
		private void OnDeviceListItemClick(object sender, EventArgs e)
		{
			// When MirrorBoth is not authorised and MirrorFormsMgr reports more than one form, a
			// trial warning is shown instead of connecting.
			if(RegisterMgr.CheckOperAuthoried(AuthoriedOper.MirrorBoth) == false && MirrorFormsMgr.Count > 1) {
				RegisterMgr.WarnTrial(this.FindForm(), -1);
				return;
			}
			ConnectOnItem(sender as DeviceListItem, false);
		}
		
		private void ConnectOnItem(DeviceListItem item, bool checkState)
		{
			// Only a row whose device's ControlState equals DeviceInfo.NotControllable is passed
			// on; a null row or data, another state, or a host that is not a MirrorContentForm
			// does nothing.
			if(item != null && item.DeviceData != null && item.DeviceData.ControlState == DeviceInfo.NotControllable) {
				MirrorContentForm parent = this.FindForm() as MirrorContentForm;
				if(parent != null) {
					parent.StartDeviceControl(item.DeviceData, checkState);
				}
			}
		}
		
		private void UpdateBorder()
		{
			if(border != null) {
				border.Dispose();
			}
			
			// Inset by shadowWidth on every side with a scaled corner radius of 12; with a
			// 12-pixel margin, a 272-wide control gets a 248-wide card starting at x 12.
			border = RoundedRectangle.Create2(shadowWidth, shadowWidth, this.Width - shadowWidth * 2, this.Height - shadowWidth * 2, DpiHelper.GetScaledValue(12, ScaleXY.X));
		}
		
		/// <summary>
		/// Matches UpdateLayout: a dark line under the header, then a light line after every row
		/// but the last. With margin 12, header 36 and rows 34 high, the dark line is at y 48, the
		/// first row covers 49 to 82, a light line falls at 83 and the next row starts at 84.
		/// </summary>
		private void DrawSeperators(Graphics graphics)
		{
			int left = shadowWidth;
			int right = this.Width - 1 - shadowWidth;
			
			int top = shadowWidth + headerHeight;
			
			graphics.DrawLine(darkSeperatorPen, left, top, right, top);
			for(int i = 0; i < items.Count - 1; i++) {
				top += items[i].Height;
				top += 1;
				
				graphics.DrawLine(lightSeperatorPen, left, top, right, top);
			}
		}
		
		private void OnSearchingChanged()
		{
			// The spinner and searching label are shown exactly when the title and refresh button
			// are hidden.
			this.picLoading.Visible = this.lblSearching.Visible = this.Searching;
			this.lblTitle.Visible = this.btnRefresh.Visible = !this.Searching;
			
			this.Invalidate();
		}
		
		private void LoadVisualStyles()
		{
			this.lblTitle.Font = this.lblSearching.Font = Fonts.Font14;
			
			this.btnRefresh.SetImages(ResMgr.Table.MobileRefreshNormal, ResMgr.Table.MobileRefreshHover, ResMgr.Table.MobileRefreshDown);
			this.btnRefresh.ImageSize = DpiHelper.GetScaledSize(15, 15);
			
			this.picLoading.Image = ResMgr.Table.Loading;
		}
		
		/// <summary>
		/// Places the header controls and stacks the rows from just below the header line, leaving
		/// a one-pixel gap after each. It then sets the height to the last row's bottom plus the
		/// margin, raised to minHeight. With margin 12, header 36, rows 34 high and two rows, top
		/// ends at 119, giving 131, which a minHeight of 142 raises.
		/// </summary>
		private void UpdateLayout()
		{
			this.SuspendLayout();
			
			this.lblTitle.Location = new Point(shadowWidth + DpiHelper.GetScaledValue(14, ScaleXY.X), shadowWidth + DpiHelper.GetScaledValue(10, ScaleXY.Y));
			this.btnRefresh.Size = DpiHelper.GetScaledSize(15, 15);
			this.btnRefresh.Location = new Point(this.Width - 1 - shadowWidth - this.btnRefresh.Width - DpiHelper.GetScaledValue(14, ScaleXY.X), shadowWidth + (headerHeight - this.btnRefresh.Height) / 2);
			this.picLoading.Size = DpiHelper.GetScaledSize(38, 38);
			this.picLoading.Location = new Point((this.Width - this.picLoading.Width) / 2, shadowWidth + DpiHelper.GetScaledValue(32, ScaleXY.Y));
			// The label's width follows its translated text, so it is re-centred on every layout
			// pass.
			this.lblSearching.Location = new Point((this.Width - this.lblSearching.Width) / 2, this.picLoading.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y));
			
			int top = shadowWidth + headerHeight + 1;
			foreach(DeviceListItem item in items) {
				item.Bounds = new Rectangle(shadowWidth, top, this.Width - shadowWidth * 2, itemHeight);
				
				top = item.Bottom + 1;
			}
			
			int height = top + shadowWidth;
			
			if(height < minHeight) {
				height = minHeight;
			}
			this.Height = height;
			
			this.ResumeLayout();
			this.Invalidate();
		}
		
		private void OnLanguageChanged()
		{
			// New texts resize the auto-sized labels, which is why the layout is recomputed
			// afterwards.
			lblTitle.Text = LangEx.Get("SelectDevice");
			lblSearching.Text = LangEx.Get("Searching");
			btnRefresh.SetToolTipText(LangEx.Get("Refresh"));
			
			UpdateLayout();
		}
		
		#region Designer
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer setup; the positions, sizes and texts set here are initial values that
		/// LoadVisualStyles, OnLanguageChanged and UpdateLayout later overwrite.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.lblSearching = new Label();
			this.picLoading = new CirclePictureBox();
			this.btnRefresh = new ImageButton();
			((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.ForeColor = Color.FromArgb(68, 68, 68);
			this.lblTitle.Location = new Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(78, 13);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "Choose device";
			// 
			// lblSearching
			// 
			this.lblSearching.AutoSize = true;
			this.lblSearching.ForeColor = Color.FromArgb(34, 171, 255);
			this.lblSearching.Location = new Point(107, 113);
			this.lblSearching.Name = "lblSearching";
			this.lblSearching.Size = new Size(64, 13);
			this.lblSearching.TabIndex = 2;
			this.lblSearching.Text = "Searching...";
			// 
			// picLoading
			// 
			this.picLoading.Location = new Point(121, 41);
			this.picLoading.Name = "picLoading";
			this.picLoading.Size = new Size(38, 38);
			this.picLoading.TabIndex = 3;
			this.picLoading.TabStop = false;
			this.picLoading.VisibleChanged += new EventHandler(this.picLoading_VisibleChanged);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnRefresh.ImageDown = null;
			this.btnRefresh.ImageHover = null;
			this.btnRefresh.ImageNormal = null;
			this.btnRefresh.ImageSize = new Size(15, 15);
			this.btnRefresh.Location = new Point(245, 3);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new Size(15, 15);
			this.btnRefresh.TabIndex = 0;
			this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
			// 
			// DeviceListCtrl
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			this.Controls.Add(this.picLoading);
			this.Controls.Add(this.lblSearching);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.btnRefresh);
			this.Name = "DeviceListCtrl";
			this.Size = new Size(272, 166);
			((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		#endregion
	}
}
