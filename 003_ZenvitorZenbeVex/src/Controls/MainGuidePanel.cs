using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// The connection guide page: a drop-down chooses the guide (Android, Apple, TV) and the
    /// guide's step pages follow one another as they ask for a step. A step past a guide's last
    /// page, the completed guide and the "enter main page" link go to the Wi-Fi connect page.
    /// </summary>
    public class MainGuidePanel : ContentPanel
    {
        /// <summary>
        /// A step page; Create is a lambda so the page is built when first shown.
        /// </summary>
        private class Step
        {
            public BaseGuidePanel.GuideType Type;
            public int Number;
            public Func<BaseGuidePanel> Create;
            public BaseGuidePanel Page;
        }

        private static readonly int headerHeight = DpiHelper.GetScaledValue(56, ScaleXY.Y);
        private static readonly Pen seperatorPen = new Pen(Color.FromArgb(227, 233, 238));

        /// <summary>
        /// The drop-down matches its items by tag reference, so each guide has one boxed tag.
        /// </summary>
        private static readonly object[] guideTags = { BaseGuidePanel.GuideType.Android, BaseGuidePanel.GuideType.Apple, BaseGuidePanel.GuideType.Tv };

        private readonly List<Step> steps = new List<Step>
        {
            new Step { Type = BaseGuidePanel.GuideType.Android, Number = 2, Create = () => new AndroidGuidePanel2() },
            new Step { Type = BaseGuidePanel.GuideType.Android, Number = 3, Create = () => new AndroidGuidePanel3() },
            new Step { Type = BaseGuidePanel.GuideType.Apple, Number = 2, Create = () => new AppleGuidePanel() },
            new Step { Type = BaseGuidePanel.GuideType.Apple, Number = 3, Create = () => new AppleGuidePanel2() },
            new Step { Type = BaseGuidePanel.GuideType.Tv, Number = 1, Create = () => new TvGuidePanel() },
            new Step { Type = BaseGuidePanel.GuideType.Tv, Number = 2, Create = () => new TvGuidePanel2() },
            new Step { Type = BaseGuidePanel.GuideType.Tv, Number = 3, Create = () => new TvGuidePanel3() },
        };

        private CustomComboBox cboGuideType;
        private LinkLabel lnkEnterMainPage;
        private BaseGuidePanel.GuideType showingType;
        private bool selectingType;

        public MainGuidePanel()
        {
            cboGuideType = new CustomComboBox
            {
                Font = Fonts.Font14,
                Size = DpiHelper.GetScaledSize(160, 36),
            };
            cboGuideType.SelectedIndexChanged += (o, e) =>
            {
                if (!selectingType && cboGuideType.SelectedIndex >= 0)
                {
                    ShowStep((BaseGuidePanel.GuideType)cboGuideType.SelectedIndex, 1);
                }
            };

            lnkEnterMainPage = new LinkLabel
            {
                AutoSize = true,
                Font = Fonts.Font14,
                LinkBehavior = LinkBehavior.HoverUnderline,
                LinkColor = Color.FromArgb(13, 132, 251),
            };
            lnkEnterMainPage.LinkClicked += (o, e) => OnGuideCompleted(showingType);

            Controls.Add(cboGuideType);
            Controls.Add(lnkEnterMainPage);
            Padding = new Padding(0, headerHeight, 0, 0);
        }

        /// <summary>
        /// pageIndex is the guide (a GuideType value, -1 keeps the current one), subPageIndex the
        /// 1-based step (-1 for the first).
        /// </summary>
        public override void ShowPage(int pageIndex, int subPageIndex)
        {
            var type = Enum.IsDefined(typeof(BaseGuidePanel.GuideType), pageIndex) ? (BaseGuidePanel.GuideType)pageIndex : showingType;
            ShowStep(type, subPageIndex > 0 ? subPageIndex : 1);
        }

        public override void UpdateLanguage()
        {
            selectingType = true;
            cboGuideType.ClearItem();
            cboGuideType.AddItem(LangEx.Get("Android"), ResMgr.Table.ListAndroidNormal, ResMgr.Table.ListAndroidHover, guideTags[0]);
            cboGuideType.AddItem(LangEx.Get("Apple"), ResMgr.Table.ListAppleNormal, ResMgr.Table.ListAppleHover, guideTags[1]);
            cboGuideType.AddItem(LangEx.Get("TV"), ResMgr.Table.ListTvNormal, ResMgr.Table.ListTvHover, guideTags[2]);
            cboGuideType.UpdateWidth();
            cboGuideType.Invalidate();
            selectingType = false;

            lnkEnterMainPage.Text = LangEx.Get("EnterMainPage");

            foreach (var step in steps)
            {
                step.Page?.UpdateLanguage();
            }
            UpdateLayout();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                UpdateLanguage();
            }
            SizeChanged += (o, d) => UpdateLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(seperatorPen, 0, headerHeight - 1, Width, headerHeight - 1);
        }

        private void ShowStep(BaseGuidePanel.GuideType type, int number)
        {
            var guide = steps.Where(s => s.Type == type).ToList();
            // The first page at or after the asked step; a guide without a page of its own for
            // that step opens its next one.
            var step = guide.FirstOrDefault(s => s.Number >= number);
            if (step == null)
            {
                OnGuideCompleted(type);
                return;
            }

            if (step.Page == null)
            {
                step.Page = step.Create();
                step.Page.Dock = DockStyle.Fill;
                step.Page.GuideOperatorSteps += ShowStep;
                step.Page.GuideOperatorCompleted += OnGuideCompleted;
                Controls.Add(step.Page);
                step.Page.UpdateLanguage();
            }

            foreach (var other in steps)
            {
                if (other != step && other.Page != null)
                {
                    other.Page.Visible = false;
                }
            }

            showingType = type;
            selectingType = true;
            cboGuideType.SelectedIndex = (int)type;
            cboGuideType.Invalidate();
            selectingType = false;

            step.Page.InitGuidePanel(type);
            step.Page.Visible = true;
            step.Page.BringToFront();
        }

        private void OnGuideCompleted(BaseGuidePanel.GuideType type)
        {
            // Also lets iPhone-over-USB messages through again, which the first-run guide held back.
            OwnerContentForm?.ParentMirrorForm?.GuideFormComplated();
        }

        private void UpdateLayout()
        {
            int margin = DpiHelper.GetScaledValue(20, ScaleXY.X);
            cboGuideType.Location = new Point(margin, (headerHeight - cboGuideType.Height) / 2);
            lnkEnterMainPage.Location = new Point(Width - margin - lnkEnterMainPage.Width, (headerHeight - lnkEnterMainPage.Height) / 2);
        }
    }
}
