/*
 * A guide panel for the first TV setup step, showing a heading, an instruction line, a grid of app
 * icons, a download link, an "installed" note and a next-step link. InitGuidePanel stores the
 * guide type and rebuilds the icon list, whose contents and height depend on whether
 * AppSettings.Language is ChineseSimplified. UpdateLayout places every child relative to the
 * heading and runs again on resize, language change and visibility change. OnLanguageChanged loads
 * all texts before calling it, so the auto-sized labels already have their new widths when
 * positions are computed. The next-step link reports step 2 to the base panel, and the download
 * link opens the TV download address.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// TvGuidePanel
    /// </summary>
    public class TvGuidePanel : BaseGuidePanel
    {
        /// <summary>
        /// These are list-view message constants; LVM_SETICONSPACING sets the gap between icons,
        /// which ListView has no property for.
        /// </summary>
        private const int LVM_FIRST = 0x1000;
        private const int LVM_SETICONSPACING = LVM_FIRST + 53;
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// This is the designer container, and it owns imgList.
        /// </summary>
        private IContainer components = null;

        private Label lblTvFirstStep;
        private Label lblSubPoint1;
        private Label lblSubPoint2;
        private LinkLabel lnkNextStep;
        private LinkLabel lnkDownAddress;
        private ImageList imgList;
        private ListView lstViewImg;

        /// <summary>
        /// This holds a second copy of the "installed" text, shown on its own row below the
        /// download link when the text doesn't fit beside it.
        /// </summary>
        private Label lblSub2Append;

        /// <summary>the constructor method.
        /// </summary>
        public TvGuidePanel()
        {
            InitializeComponent();
            // Fonts are set after InitializeComponent, so they replace the designer defaults.
            LoadVisualStyles();
        }

        public override void UpdateLanguage()
        {
            base.UpdateLanguage();
            OnLanguageChanged();
        }

        /// <summary>
        /// Initialize font and color .
        /// </summary>
        void LoadVisualStyles()
        {
            this.lblTvFirstStep.Font = Fonts.Font14Bold;
            this.lnkNextStep.Font =
                this.lnkDownAddress.Font =
                this.lblSubPoint2.Font =
                this.lblSub2Append.Font =
                this.lblSubPoint1.Font = Fonts.Font14;
        }

        /// <summary>
        /// Occurs when the current control is load.
        /// </summary>
        /// <param name="e">Includes the descripted information of current event.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Texts are set once on load and refreshed on every visibility change, so a language
            // switch made while the panel is hidden shows when it reappears; because the resize
            // handler is attached here, resizes before load don't run UpdateLayout.
            OnLanguageChanged();

            SizeChanged += (a, d) => UpdateLayout();
            VisibleChanged += (a, d) => OnLanguageChanged();
        }

        /// <summary>
        /// Initialize the guide panel.
        /// </summary>
        /// <param name="type">Indicates the GuideType.</param>
        public override void InitGuidePanel(GuideType type)
        {
            BaseGuideType = type;

            InitListImgView();
        }

        /// <summary>
        /// Initiialize listview which contains images.
        /// </summary>
        void InitListImgView()
        {
            // Both collections are cleared first, so calling InitGuidePanel again does not
            // duplicate icons.
            imgList.Images.Clear();
            lstViewImg.Items.Clear();

            // Init imgList
            imgList.ImageSize = DpiHelper.GetScaledSize(60, 60);

            if (AppSettings.Language == "ChineseSimplified")
            {
                imgList.Images.Add(ResMgr.Table.HuaWeiTV);
                imgList.Images.Add(ResMgr.Table.XiaoMiTV);
                imgList.Images.Add(ResMgr.Table.ShaFaTV);
                imgList.Images.Add(ResMgr.Table.QiPoTV);
                imgList.Images.Add(ResMgr.Table.DangBeiTV);
            }
            else
            {
                imgList.Images.Add(ResMgr.Table.GoogleTV);
                imgList.Images.Add(ResMgr.Table.XiaoMiTV);
            }

            // One text-less item is added per image, with ImageIndex i pointing into the shared
            // image list, which gives five icons for ChineseSimplified and two otherwise.
            for (int i = 0; i < imgList.Images.Count; ++i)
            {
                ListViewItem lstItem = new ListViewItem();
                lstItem.ImageIndex = i;
                lstViewImg.Items.Add(lstItem);
            }

            lstViewImg.BackColor = BackColor;

            UpdateLayout();
        }

        private void SetSpacing(short x, short y)
        {
            // lParam packs x into the high 16 bits and y into the low 16 bits, so (100, 100) gives
            // 100 * 65536 + 100 = 6553700.
            SendMessage(lstViewImg.Handle, LVM_SETICONSPACING, 0, x * 65536 + y);
            lstViewImg.Refresh();
        }

        private void lnkNextStep_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This tells the base panel to move to step 2 of the current guide type.
            OnGuideOperatorSteps(BaseGuideType, 2);
        }

        private void lnkDownAddress_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start hands the address to the system's default handler.
            System.Diagnostics.Process.Start(Urls.GetTvDownLoadAddress);
        }

        /// <summary>
        /// Update the layout of all controls.
        /// </summary>
        private void UpdateLayout()
        {
            // Layout is suspended, so the many position changes below are applied together.
            SuspendLayout();

            // Every row hangs off the heading, whose designer location is kept: the sub-point is
            // indented 18 scaled pixels, and each row sits 22 scaled pixels below the one before.
            lblSubPoint1.Left = lblTvFirstStep.Left + DpiHelper.GetScaledValue(18, ScaleXY.X);
            lblSubPoint1.Top = lblTvFirstStep.Bottom + DpiHelper.GetScaledValue(22, ScaleXY.Y);
            // A MaximumSize height of 0 limits only the width, so the auto-sized label wraps at
            // the panel's right edge.
            lblSubPoint1.MaximumSize = new Size(Width - lblSubPoint1.Left, 0);

            lstViewImg.Top = lblSubPoint1.Bottom + DpiHelper.GetScaledValue(22, ScaleXY.Y);
            lstViewImg.Left = lblTvFirstStep.Left;
            lstViewImg.Width = Width;

            if (AppSettings.Language == "ChineseSimplified")
            {
                // The list is taller for the five-icon language than for the two-icon one.
                lstViewImg.Height = DpiHelper.GetScaledValue(180, ScaleXY.Y);
            }
            else
            {
                lstViewImg.Height = DpiHelper.GetScaledValue(90, ScaleXY.Y);
            }

            lnkDownAddress.Top = lstViewImg.Bottom + DpiHelper.GetScaledValue(22, ScaleXY.Y);
            lnkDownAddress.Left = lblSubPoint1.Left;
            lnkDownAddress.MaximumSize = new Size(Width - lnkDownAddress.Left, 0);

            lblSubPoint2.Left = lnkDownAddress.Right;
            lblSubPoint2.Top = lstViewImg.Bottom + DpiHelper.GetScaledValue(22, ScaleXY.Y);
            // The note first tries to sit on the link's row, just after the link. If it would
            // cross the right edge, the duplicate label moves to the next row instead; for
            // example, Width 340, link Right 200 and label width 150 give 350 > 340, so it wraps.
            if (lblSubPoint2.Width + lnkDownAddress.Right > Width)
            {
                lblSubPoint2.Visible = false;
                lblSub2Append.Visible = true;

                lblSub2Append.Left = lblSubPoint1.Left;
                lblSub2Append.Top = lnkDownAddress.Bottom + DpiHelper.GetScaledValue(22, ScaleXY.Y);
                lblSub2Append.MaximumSize = new Size(Width - lblSub2Append.Left, 0);
            }
            else
            {
                lblSubPoint2.Visible = true;
                lblSub2Append.Visible = false;
            }

            // The next-step link is pinned to the bottom-right corner, 10 scaled pixels from the
            // right and 32 from the bottom.
            lnkNextStep.Left = Width - lnkNextStep.Width - DpiHelper.GetScaledValue(10, ScaleXY.X);
            lnkNextStep.Top = this.Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);
            // The icon spacing is applied again on every layout pass.
            SetSpacing(100, 100);
            ResumeLayout();
        }

        void OnLanguageChanged()
        {
            lblTvFirstStep.Text = "1." + LangEx.Get("TVFirstStep");
            lblSubPoint1.Text = LangEx.Get("TVFirstSubPoint1");
            lnkNextStep.Text = LangEx.Get("InstallNextStep");
            lnkDownAddress.Text = LangEx.Get("ClickDownTV");
            lblSubPoint2.Text = LangEx.Get("InstalledTV");
            // Both "installed" labels get the same text, so whichever one UpdateLayout shows reads
            // the same.
            lblSub2Append.Text = LangEx.Get("InstalledTV");
            UpdateLayout();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// If disposing equals true, it will dispose managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing"> if true, dispose managed and unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes imgList, which was created inside it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup that creates the children and wires both LinkClicked handlers;
        /// UpdateLayout overwrites most of these positions and sizes at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTvFirstStep = new System.Windows.Forms.Label();
            this.lblSubPoint1 = new System.Windows.Forms.Label();
            this.lblSubPoint2 = new System.Windows.Forms.Label();
            this.lnkNextStep = new System.Windows.Forms.LinkLabel();
            this.lnkDownAddress = new System.Windows.Forms.LinkLabel();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.lstViewImg = new System.Windows.Forms.ListView();
            this.lblSub2Append = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTvFirstStep
            // 
            this.lblTvFirstStep.AutoSize = true;
            this.lblTvFirstStep.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTvFirstStep.Location = new System.Drawing.Point(24, 80);
            this.lblTvFirstStep.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTvFirstStep.Name = "lblTvFirstStep";
            this.lblTvFirstStep.Size = new System.Drawing.Size(83, 12);
            this.lblTvFirstStep.TabIndex = 2;
            this.lblTvFirstStep.Text = "TV First Step";
            // 
            // lblSubPoint1
            // 
            this.lblSubPoint1.AutoSize = true;
            this.lblSubPoint1.Location = new System.Drawing.Point(58, 109);
            this.lblSubPoint1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSubPoint1.Name = "lblSubPoint1";
            this.lblSubPoint1.Size = new System.Drawing.Size(113, 12);
            this.lblSubPoint1.TabIndex = 3;
            this.lblSubPoint1.Text = "TV First SubPoint1";
            // 
            // lblSubPoint2
            // 
            this.lblSubPoint2.AutoSize = true;
            this.lblSubPoint2.Location = new System.Drawing.Point(152, 342);
            this.lblSubPoint2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSubPoint2.Name = "lblSubPoint2";
            this.lblSubPoint2.Size = new System.Drawing.Size(113, 12);
            this.lblSubPoint2.TabIndex = 4;
            this.lblSubPoint2.Text = "TV First SubPoint2";
            // 
            // lnkNextStep
            // 
            this.lnkNextStep.AutoSize = true;
            this.lnkNextStep.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkNextStep.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkNextStep.Location = new System.Drawing.Point(208, 469);
            this.lnkNextStep.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkNextStep.Name = "lnkNextStep";
            this.lnkNextStep.Size = new System.Drawing.Size(107, 12);
            this.lnkNextStep.TabIndex = 5;
            this.lnkNextStep.TabStop = true;
            this.lnkNextStep.Text = "Install ,NextStep";
            this.lnkNextStep.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkNextStep.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNextStep_LinkClicked);
            // 
            // lnkDownAddress
            // 
            this.lnkDownAddress.AutoSize = true;
            this.lnkDownAddress.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkDownAddress.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkDownAddress.Location = new System.Drawing.Point(52, 342);
            this.lnkDownAddress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkDownAddress.Name = "lnkDownAddress";
            this.lnkDownAddress.Size = new System.Drawing.Size(95, 12);
            this.lnkDownAddress.TabIndex = 6;
            this.lnkDownAddress.TabStop = true;
            this.lnkDownAddress.Text = "DownloadAddress";
            this.lnkDownAddress.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkDownAddress.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDownAddress_LinkClicked);
            // 
            // imgList
            // 
            this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgList.ImageSize = new System.Drawing.Size(60, 60);
            this.imgList.TransparentColor = System.Drawing.SystemColors.Control;
            // 
            // lstViewImg
            // 
            this.lstViewImg.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.lstViewImg.BackColor = System.Drawing.SystemColors.Control;
            this.lstViewImg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstViewImg.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstViewImg.LargeImageList = this.imgList;
            this.lstViewImg.Location = new System.Drawing.Point(25, 126);
            this.lstViewImg.Margin = new System.Windows.Forms.Padding(2);
            this.lstViewImg.Name = "lstViewImg";
            this.lstViewImg.Size = new System.Drawing.Size(291, 187);
            this.lstViewImg.SmallImageList = this.imgList;
            this.lstViewImg.TabIndex = 7;
            this.lstViewImg.UseCompatibleStateImageBehavior = false;
            // 
            // lblSub2Append
            // 
            this.lblSub2Append.AutoSize = true;
            this.lblSub2Append.Location = new System.Drawing.Point(46, 364);
            this.lblSub2Append.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSub2Append.Name = "lblSub2Append";
            this.lblSub2Append.Size = new System.Drawing.Size(0, 12);
            this.lblSub2Append.TabIndex = 8;
            // 
            // TvGuidePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblSub2Append);
            this.Controls.Add(this.lstViewImg);
            this.Controls.Add(this.lnkDownAddress);
            this.Controls.Add(this.lnkNextStep);
            this.Controls.Add(this.lblSubPoint2);
            this.Controls.Add(this.lblSubPoint1);
            this.Controls.Add(this.lblTvFirstStep);
            this.Name = "TvGuidePanel";
            this.Controls.SetChildIndex(this.lblTvFirstStep, 0);
            this.Controls.SetChildIndex(this.lblSubPoint1, 0);
            this.Controls.SetChildIndex(this.lblSubPoint2, 0);
            this.Controls.SetChildIndex(this.lnkNextStep, 0);
            this.Controls.SetChildIndex(this.lnkDownAddress, 0);
            this.Controls.SetChildIndex(this.lstViewImg, 0);
            this.Controls.SetChildIndex(this.lblSub2Append, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
