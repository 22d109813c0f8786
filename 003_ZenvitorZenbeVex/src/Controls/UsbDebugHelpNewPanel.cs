/*
 * Shows a panel where the user picks a phone brand and gets tips for enabling USB debugging, plus
 * two clickable panes for the manual and automatic paths. OnLoad builds the brand list and texts,
 * wires hover and click handlers, then selects the first brand. Each selection change runs
 * UpdateTip, which fills the tip labels, decides whether the tip area is clickable and lays it
 * out. The three hover flags repaint or restyle only their own area, and every click raises
 * ToDetailHelp with a kind (0 tip, 1 manual, 2 auto) and the brand code. Manual and auto clicks
 * are also counted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Mirror;

// ReSharper disable once CheckNamespace
namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// USB调试帮助面板
    /// </summary>
    public partial class UsbDebugHelpNewPanel : UserControlEx
    {
        /// <summary>
        /// Shared by all instances; UpdateTipsStyle also reuses these brush colours as label
        /// ForeColor values.
        /// </summary>
        private static readonly SolidBrush normalBrush = new SolidBrush(Color.FromArgb(51, 51, 51));
        private static readonly SolidBrush hoverBrush = new SolidBrush(Color.FromArgb(34, 171, 255));
        private static readonly Pen seperatorPen = new Pen(Color.FromArgb(153, 153, 153));

        private MirrorContentForm OwnerContentForm
        {
            get
            {
                return this.FindForm() as MirrorContentForm;
            }
        }

        public void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        /// <summary>
        /// 打开详细页的回调，参数1是图标类型（0-提示 1-手动打开 2-自动打开），参数2是品牌代码
        /// </summary>
        public event Action<int, string> ToDetailHelp = (a, d) => { };

        /// <summary>
        /// 初始化USB面板
        /// </summary>
        public UsbDebugHelpNewPanel()
        {
            this.InitializeComponent();
            // Fonts are set here, before the first layout, because UpdateLayout and UpdateTip
            // position labels by their auto-sized width and height.
            LoadVisualStyles();
        }

        #region 重载函数
        /// <summary>
        /// 重载的Load事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            OnLanguageChanged();

            // Subscribed only after load; OnLanguageChanged above has already run UpdateLayout
            // once for the first size.
            SizeChanged += (a, d) => { UpdateLayout(); };

            cboBrands.SelectedIndexChanged += (a, d) => { UpdateTip(); };
            // Set after the handler is attached, so this assignment runs UpdateTip for the first
            // brand in the list.
            cboBrands.SelectedIndex = 0;

            //提示部分
            foreach (var control in new Control[] { pnlBottom, lblMainTip, lblSubTip, picTip })
            {
                control.MouseEnter += (o, ee) => { IsHoverTips = true; };
                control.MouseLeave += (o, ee) => { IsHoverTips = false; };
                // The four tip controls share one hover flag and one click action; the click only
                // opens details when the brand has its own tips, and unlike the panes below it
                // records no count.
                control.Click += (o, ee) => { if (subTipEnabled) ToDetailHelp.Invoke(0, GetSelectedBrandCode()); };
            }

            //手动打开
            pnlTopLeft.MouseEnter += (o, ee) => { IsHoverManual = true; };
            pnlTopLeft.MouseLeave += (o, ee) => { IsHoverManual = false; };
            pnlTopLeft.Click += (a, d) =>
            {
                ToDetailHelp.Invoke(1, GetSelectedBrandCode());
                // The count is added after the event is raised, so it still runs whatever the
                // handler does, unless the handler throws.
                BehaviorData.AddCount("click_homePage_connectionHelp_mannually", 1);
            };

            //自动打开
            pnlTopRight.MouseEnter += (o, ee) => { IsHoverAuto = true; };
            pnlTopRight.MouseLeave += (o, ee) => { IsHoverAuto = false; };
            pnlTopRight.Click += (a, d) =>
            {
                ToDetailHelp.Invoke(2, GetSelectedBrandCode());
                BehaviorData.AddCount("click_homePage_connectionHelp_auto", 1);
            };
        }

        /// <summary>
        /// 重载的绘制事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var bounds = pnlWays.Bounds;

            // Drawn on this control's surface around pnlWays; with the designer sizes (pnlWays
            // 217x160 at 38,210 and pnlTop 56 high) the horizontal line is at y 266 and the
            // vertical line at x 146, spanning only the top row.
            e.Graphics.DrawRectangle(seperatorPen, bounds);  //左右切换框
            e.Graphics.DrawLine(seperatorPen, bounds.Left, bounds.Top + pnlTop.Height, bounds.Right, bounds.Top + pnlTop.Height);  //水平线
            e.Graphics.DrawLine(seperatorPen, bounds.Left + bounds.Width / 2, bounds.Top, bounds.Left + bounds.Width / 2, bounds.Top + pnlTop.Height);  //垂直线
        }
        #endregion 重载函数


        #region 事件响应
        private void pnlWays_SizeChanged(object sender, EventArgs e)
        {
            // pnlTopLeft is docked left and pnlTopRight fills the rest, so halving keeps the split
            // under the vertical line drawn in OnPaint: 217 / 2 = 108.
            pnlTopLeft.Width = pnlTop.Width / 2;
        }

        private void pnlBottom_SizeChanged(object sender, EventArgs e)
        {
            // The tip labels wrap to pnlBottom's width, so a resize has to redo their text widths
            // and positions.
            UpdateTip();
        }

        private void pnlTopLeft_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            var strFmt = new StringFormat(StringFormatFlags.NoClip) { LineAlignment = StringAlignment.Center };

            var picSize = DpiHelper.GetScaledSize(21, 21);
            // This is the x where the arrow starts and where the text area ends: the pane width
            // less a 2 px margin and the icon width. At a scale of 1 and a 108 px pane this gives
            // 108 - 2 - 21 = 85, so the text spans 16 to 85 and the arrow 85 to 106.
            var arrowWidth = pnlTopLeft.Width - DpiHelper.GetScaledValue(2, ScaleXY.X) - picSize.Width;
            g.DrawString(LangEx.Get("ManualEnable"), Fonts.Font14Bold, IsHoverManual ? hoverBrush : normalBrush,
                Rectangle.FromLTRB(DpiHelper.GetScaledValue(16, ScaleXY.X), 0, arrowWidth, pnlTopLeft.Height), strFmt);
            strFmt.Dispose();

            var centerY = pnlTopLeft.Height / 2;
            g.DrawImage(IsHoverManual ? ResMgr.Table.SetArrowHover : ResMgr.Table.SetArrowNormal, arrowWidth, centerY - picSize.Height / 2, picSize.Width, picSize.Height);
        }

        private void pnlTopRight_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            var strFmt = new StringFormat(StringFormatFlags.NoClip) { LineAlignment = StringAlignment.Center };

            var picSize = DpiHelper.GetScaledSize(21, 21);
            var arrowWidth = pnlTopRight.Width - DpiHelper.GetScaledValue(2, ScaleXY.X) - picSize.Width;
            // The right pane draws no arrow, but its text area still stops where an arrow would
            // begin.
            g.DrawString(LangEx.Get("AutoEnable"), Fonts.Font14Bold, IsHoverAuto ? hoverBrush : normalBrush,
                Rectangle.FromLTRB(DpiHelper.GetScaledValue(16, ScaleXY.X), 0, arrowWidth, pnlTopRight.Height), strFmt);
            strFmt.Dispose();
        }
        #endregion 事件响应


        #region 提示部分
        private bool isHoverTips = false;
        private bool IsHoverTips
        {
            get
            {
                return isHoverTips;
            }
            set
            {
                // Acting only on a real change keeps repeated enter and leave events from the four
                // tip controls from restyling each time.
                if (isHoverTips != value)
                {
                    isHoverTips = value;
                    UpdateTipsStyle();
                }
            }
        }

        private bool isHoverManual = false;
        private bool IsHoverManual
        {
            get
            {
                return isHoverManual;
            }
            set
            {
                if (isHoverManual != value)
                {
                    isHoverManual = value;
                    pnlTopLeft.Invalidate();
                }
            }
        }

        private bool isHoverAuto = false;
        private bool IsHoverAuto
        {
            get
            {
                return isHoverAuto;
            }
            set
            {
                if (isHoverAuto != value)
                {
                    isHoverAuto = value;
                    pnlTopRight.Invalidate();
                }
            }
        }

        private bool subTipEnabled = false;
        /// <summary>
        /// 更改提示文字
        /// </summary>
        private void UpdateTip()
        {
            var offsetX = DpiHelper.GetScaledValue(20, ScaleXY.X);
            // A zero height leaves the AutoSize labels free to grow in height while their width is
            // capped at the pane width less 20 px on each side, e.g. 217 - 40 = 177.
            lblSubTip.MaximumSize = lblMainTip.MaximumSize = new Size(pnlBottom.Width - offsetX * 2, 0);

            // Matched on the shown text, so both the Chinese and the English name are listed; only
            // Huawei, Xiaomi and vivo have their own tips, and every other brand, or no selection,
            // gets the common tips with the tip click turned off.
            switch (cboBrands.SelectedItem?.ToString() ?? "")
            {
                case "华为":
                case "Huawei":
                    lblMainTip.Text = LangEx.Get("UsbModeMainTipHuawei");
                    lblSubTip.Text = LangEx.Get("UsbModeSubTipHuawei");
                    subTipEnabled = true;
                    break;
                case "小米":
                case "Xiaomi":
                    lblMainTip.Text = LangEx.Get("UsbModeMainTipXiaomi");
                    lblSubTip.Text = LangEx.Get("UsbModeSubTipXiaomi");
                    subTipEnabled = true;
                    break;
                case "vivo":
                    lblMainTip.Text = LangEx.Get("UsbModeMainTipVivo");
                    lblSubTip.Text = LangEx.Get("UsbModeSubTipVivo");
                    subTipEnabled = true;
                    break;
                default:
                    lblMainTip.Text = LangEx.Get("UsbModeMainTipCommon");
                    lblSubTip.Text = LangEx.Get("UsbModeSubTipCommon");
                    subTipEnabled = false;
                    break;
            }

            pnlBottom.Cursor = subTipEnabled ? Cursors.Hand : Cursors.Default;

            // With a main tip the two labels are centred on the first and second thirds: for a 104
            // px pane and 12 px labels, main top is 34 - 6 = 28 and sub top is 69 - 6 = 63;
            // without one the sub tip is centred alone.
            if (!String.IsNullOrEmpty(lblMainTip.Text))
            {
                lblMainTip.Top = pnlBottom.Height / 3 - lblMainTip.Height / 2;
                lblSubTip.Top = pnlBottom.Height * 2 / 3 - lblSubTip.Height / 2;
            }
            else
            {
                lblSubTip.Top = pnlBottom.Height / 2 - lblSubTip.Height / 2;
            }

            // Right-aligned 2 px from the edge and centred vertically, e.g. 217 - 2 - 21 = 194
            // across.
            picTip.Location = new Point(pnlBottom.Width - DpiHelper.GetScaledValue(2, ScaleXY.X) - picTip.Width, pnlBottom.Height / 2 - picTip.Height / 2);

            UpdateTipsStyle();

            Invalidate();
        }

        /// <summary>
        /// 更新控件样式，当鼠标经过时
        /// </summary>
        private void UpdateTipsStyle()
        {
            // The hover colour applies only when the tip area is clickable, so the common tips
            // never change colour.
            lblMainTip.ForeColor = lblSubTip.ForeColor = subTipEnabled && IsHoverTips ? hoverBrush.Color : normalBrush.Color;
            // No arrow is shown when the tip area can't be clicked.
            picTip.Image = !subTipEnabled ? null : (IsHoverTips ? ResMgr.Table.SetArrowHover : ResMgr.Table.SetArrowNormal);
        }
        #endregion 提示部分

        #region 初始化部分
        /// <summary>
        /// 加载所有手机品牌
        /// </summary>
        private void LoadBrands()
        {
            cboBrands.Items.Clear();
            // The two lists have different orders (Samsung is second in English and sixth in
            // Chinese), so an index doesn't mean the same brand across languages; brands are
            // always told apart by their text.
            if (AppSettings.Language == "ChineseSimplified")
            {
                cboBrands.Items.AddRange(new object[] { "通用", "华为", "小米", "vivo", "OPPO", "三星", "魅族", "一加" });
            }
            else
            {
                cboBrands.Items.AddRange(new object[] { "General", "Samsung", "Huawei", "Xiaomi", "vivo", "OPPO", "Meizu", "OnePlus" });
            }
        }

        /// <summary>
        /// 从界面取到品牌的代码名
        /// </summary>
        /// <returns></returns>
        private string GetSelectedBrandCode()
        {
            // Turns the shown name into the code passed with ToDetailHelp; the general entry, any
            // unknown text and a null selection all give GENERAL.
            switch (cboBrands.SelectedItem?.ToString())
            {
                case "华为":
                case "Huawei":
                    return "HUAWEI";
                case "小米":
                case "Xiaomi":
                    return "MI";
                case "vivo":
                    return "VIVO";
                case "OPPO":
                    return "OPPO";
                case "三星":
                case "Samsung":
                    return "SamSung";
                case "魅族":
                case "Meizu":
                    return "MEIZU";
                case "一加":
                case "OnePlus":
                    return "OnePlus";
                default:
                    return "GENERAL";
            }
        }

        /// <summary>
        /// 加载界面样式
        /// </summary>
        private void LoadVisualStyles()
        {
            lblTitle.Font = Fonts.Font16Bold;
            lblWays.Font = Fonts.Font14Bold;
            lblMainTip.Font = Fonts.Font13Bold;
            lblSubTip.Font = Fonts.Font12;

            cboBrands.Font = lblBrands.Font = Fonts.Font14;
        }

        /// <summary>
        /// 更新自身和子控件位置
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();

            // A zero height lets the title wrap to the control width; it is then centred by its
            // measured width.
            lblTitle.MaximumSize = new Size(this.Width, 0);
            lblTitle.Left = (this.Width - lblTitle.Width) / 2;

            // The combo box starts 4 px right of centre and its label ends 4 px left of centre,
            // with the label centred vertically on the combo box.
            cboBrands.Left = this.Width / 2 + DpiHelper.GetScaledValue(4, ScaleXY.X);
            cboBrands.Top = lblTitle.Bottom + DpiHelper.GetScaledValue(36, ScaleXY.Y);

            lblBrands.Left = this.Width / 2 - DpiHelper.GetScaledValue(4, ScaleXY.X) - lblBrands.Width;
            lblBrands.Top = cboBrands.Top + (cboBrands.Height - lblBrands.Height) / 2;

            // The panel keeps its left offset as the right margin too: 300 - 2 * 38 = 224.
            pnlWays.Width = this.Width - pnlWays.Left * 2;

            this.ResumeLayout();
        }

        /// <summary>
        /// 修改语言
        /// </summary>
        private void OnLanguageChanged()
        {
            // The list is refilled first so that UpdateTip reads the new items, and the layout
            // runs last so it measures the new texts.
            var hadSelection = cboBrands.SelectedIndex >= 0;
            var brandCode = GetSelectedBrandCode();
            LoadBrands();
            if (hadSelection)
            {
                for (var i = 0; i < cboBrands.Items.Count; i++)
                {
                    cboBrands.SelectedIndex = i;
                    if (GetSelectedBrandCode() == brandCode) break;
                }
            }

            lblTitle.Text = LangEx.Get("EnableUSBDebuging");
            lblBrands.Text = LangEx.Get("PhoneBrands");
            lblWays.Text = LangEx.Get("EnableWays");

            UpdateTip();
            UpdateLayout();
        }
        #endregion 初始化部分
    }
}
