/*
 * Draws a title band and a list of setting rows itself, highlighting the row under the mouse. A
 * left click on a row calls ShowPage, which builds that row's page through its Create lambda on
 * first use, adds it hidden and docked, then shows it; the share page is built lazily the same
 * way. ShowSubPanel is where pages switch: it hides every other sub-page, records showingPage, and
 * shows the menu's back button only while no page is open. A page's back event, hiding the panel,
 * or ShowPage with an out-of-range index returns to the menu, and Escape on the menu asks the
 * owning form to close the panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// The settings page of the content form: a menu of the setting pages; a click opens the page
    /// over the menu and the page's back button returns to it. Pages are created the first time
    /// they are opened.
    /// </summary>
    public class SettingPanel : ContentPanel
    {
        /// <summary>
        /// One menu row. Create is a lambda so a page type is only loaded when its page opens.
        /// </summary>
        private class Entry
        {
            /// <summary>
            /// A language key, looked up on every paint, so a language change needs only a repaint
            /// of the menu.
            /// </summary>
            public string TitleKey;
            public Func<Image> Icon;
            public Func<Image> HoverIcon;
            public Func<SettingSubPanel> Create;
            /// <summary>
            /// Null until the page is first opened, then reused; UpdateLanguage and ClearUp reach
            /// only pages created so far.
            /// </summary>
            public SettingSubPanel Page;
        }

        private static readonly Brush titleBrush = new SolidBrush(Color.FromArgb(68, 68, 68));
        private static readonly Brush titleBackBrush = new SolidBrush(Color.FromArgb(244, 244, 244));
        private static readonly Brush hoverBackBrush = new SolidBrush(Color.FromArgb(232, 246, 255));
        private static readonly Brush itemBrush = new SolidBrush(Color.FromArgb(51, 51, 51));
        private static readonly Pen seperatorPen = new Pen(Color.FromArgb(221, 221, 221));
        /// <summary>
        /// Row geometry is scaled once, when the class is first used, not on each paint.
        /// </summary>
        private static readonly int titleHeight = DpiHelper.GetScaledValue(84, ScaleXY.Y);
        private static readonly int itemHeight = DpiHelper.GetScaledValue(56, ScaleXY.Y);
        private static readonly int itemPadding = DpiHelper.GetScaledValue(32, ScaleXY.X);
        private static readonly Size iconSize = DpiHelper.GetScaledSize(24, 24);
        private static readonly Size arrowSize = DpiHelper.GetScaledSize(16, 16);

        /// <summary>
        /// Share targets of the share page: icon, hover icon and the address format, filled with
        /// the escaped home page address and product name.
        /// </summary>
        private static readonly Tuple<Func<Image>, Func<Image>, string>[] shareTargets =
        {
            Tuple.Create<Func<Image>, Func<Image>, string>(() => ResMgr.Table.QZoneNormal, () => ResMgr.Table.QZoneHover, "https://sns.qzone.qq.com/cgi-bin/qzshare/cgi_qzshare_onekey?url={0}&title={1}"),
            Tuple.Create<Func<Image>, Func<Image>, string>(() => ResMgr.Table.SinaWeiboNormal, () => ResMgr.Table.SinaWeiboHover, "https://service.weibo.com/share/share.php?url={0}&title={1}"),
            Tuple.Create<Func<Image>, Func<Image>, string>(() => ResMgr.Table.QQNormal, () => ResMgr.Table.QQHover, "https://connect.qq.com/widget/shareqq/index.html?url={0}&title={1}"),
            Tuple.Create<Func<Image>, Func<Image>, string>(() => ResMgr.Table.DoubanNormal, () => ResMgr.Table.DoubanHover, "https://www.douban.com/share/service?href={0}&name={1}"),
            Tuple.Create<Func<Image>, Func<Image>, string>(() => ResMgr.Table.MailNormal, () => ResMgr.Table.MailHover, "mailto:?subject={1}&body={0}"),
        };

        /// <summary>
        /// List order is the pageIndex of ShowPage and the order rows are drawn from the top.
        /// </summary>
        private readonly List<Entry> entries = new List<Entry>
        {
            new Entry { TitleKey = "DisplaySettings", Icon = () => ResMgr.Table.SetDisplayNormal, HoverIcon = () => ResMgr.Table.SetDisplayHover, Create = () => new SettingSubPanelDisplay() },
            new Entry { TitleKey = "MobileSetting", Icon = () => ResMgr.Table.SetMobileNomal, HoverIcon = () => ResMgr.Table.SetMobileHover, Create = () => new SettingSubPanelMobile() },
            new Entry { TitleKey = "ComputerSetting", Icon = () => ResMgr.Table.SetComputerNomal, HoverIcon = () => ResMgr.Table.SetComputerHover, Create = () => new SettingSubPanelComputer() },
            new Entry { TitleKey = "CaptureSettings", Icon = () => ResMgr.Table.SetCaptureNormal, HoverIcon = () => ResMgr.Table.SetCaptureHover, Create = () => new SettingSubPanelCapture1() },
            new Entry { TitleKey = "HotKeySetting", Icon = () => ResMgr.Table.SetBaseNormal, HoverIcon = () => ResMgr.Table.SetBaseHover, Create = () => new SettingSubPanelHotKey() },
            new Entry { TitleKey = "PrivacySetting", Icon = () => ResMgr.Table.SetPrivacyNomal, HoverIcon = () => ResMgr.Table.SetPrivacyHover, Create = () => new SettingSubPanelPrivacy() },
            new Entry { TitleKey = "About", Icon = () => ResMgr.Table.SetAboutNormal, HoverIcon = () => ResMgr.Table.SetAboutHover, Create = () => new SettingSubPanelAbout() },
        };

        /// <summary>
        /// The share page is not in entries, so UpdateLanguage and ClearUp skip it; its title is
        /// set again each time it opens.
        /// </summary>
        private SettingSubPanel sharePanel;
        private ImageButton btnBack;

        /// <summary>
        /// The page showing over the menu, or null while the menu shows.
        /// </summary>
        private SettingSubPanel showingPage;
        /// <summary>
        /// -1 means no row is under the mouse.
        /// </summary>
        private int hoverIndex = -1;

        public SettingPanel()
        {
            // UserPaint lets OnPaint draw the menu; ResizeRedraw repaints it in full when the
            // width changes, since rows span the whole width.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);

            btnBack = new ImageButton
            {
                BackColor = Color.FromArgb(244, 244, 244),
                Location = DpiHelper.GetScaledPoint(16, 28),
                Size = DpiHelper.GetScaledSize(28, 28),
                ImageSize = DpiHelper.GetScaledSize(20, 20),
            };
            btnBack.SetImages(ResMgr.Table.SetBackNormal, ResMgr.Table.SetBackHover, ResMgr.Table.SetBackDown);
            // On the menu this closes the whole setting panel through the owning form; with no
            // owner form the click does nothing.
            btnBack.Click += (o, e) => OwnerContentForm?.ShowExtPanel(MirrorContentForm.PanelIndex.Setting, false);
            Controls.Add(btnBack);
        }

        [DefaultValue(null)]
        public string TitleText { get; set; }

        /// <summary>
        /// Opens setting page pageIndex (menu order); -1 goes back to the menu.
        /// </summary>
        public override void ShowPage(int pageIndex, int subPageIndex)
        {
            // Any index outside the list, -1 included, shows the menu. subPageIndex is not used by
            // this panel.
            if (pageIndex < 0 || pageIndex >= entries.Count)
            {
                ShowSubPanel(null);
                return;
            }

            Entry entry = entries[pageIndex];
            if (entry.Page == null)
            {
                // On first open the page is created and added hidden, and ShowSubPanel then makes
                // it visible; later opens reuse it.
                entry.Page = entry.Create();
                AddSubPanel(entry.Page);
            }
            ShowSubPanel(entry.Page);
        }

        /// <summary>
        /// Opens the page that shares the home page address.
        /// </summary>
        public void ShowSharePanel()
        {
            if (sharePanel == null)
            {
                sharePanel = new SettingSubPanel();
                var targets = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = DpiHelper.GetScaledPadding(24, 24, 24, 24) };
                foreach (var target in shareTargets)
                {
                    var button = new ImageButton
                    {
                        Size = DpiHelper.GetScaledSize(48, 48),
                        Margin = DpiHelper.GetScaledPadding(8, 8, 8, 8),
                    };
                    // The hover image doubles as the pressed image.
                    button.SetImages(target.Item1(), target.Item2(), target.Item2());
                    // Each button's handler keeps its own format string.
                    string format = target.Item3;
                    // Both values are escaped before going into the query; {0} is the address and
                    // {1} the name, so a format may place them in either order.
                    button.Click += (o, e) => FileManager.OpenUrl(string.Format(format, Uri.EscapeDataString(Urls.HomePage), Uri.EscapeDataString(App.Name)));
                    targets.Controls.Add(button);
                }
                sharePanel.Controls.Add(targets);
                AddSubPanel(sharePanel);
            }
            // Set on every open so the title follows the current language.
            sharePanel.TitleText = LangEx.Get("Share");
            ShowSubPanel(sharePanel);
        }

        public override void UpdateLanguage()
        {
            // The title is only stored here; OnPaint draws it along with the row texts.
            TitleText = LangEx.Get("Options");
            foreach (var entry in entries)
            {
                entry.Page?.UpdateLanguage();
            }
            Invalidate();
        }

        public override void ClearUp()
        {
            foreach (var entry in entries)
            {
                entry.Page?.ClearUp();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer the language lookup is skipped.
            if (!DesignMode)
            {
                UpdateLanguage();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Opened again, the panel starts from its menu.
            if (!Visible)
            {
                ShowSubPanel(null);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The title band spans the full width at the top, above the first row.
            var title = new Rectangle(0, 0, Width, titleHeight);
            e.Graphics.FillRectangle(titleBackBrush, title);
            if (!string.IsNullOrEmpty(TitleText))
            {
                e.Graphics.DrawString(TitleText, Fonts.Font18, titleBrush, title, StrFormat.BothCentered);
            }
            // Drawn at Bottom - 1 so the line stays inside the band instead of on the first row.
            e.Graphics.DrawLine(seperatorPen, 0, title.Bottom - 1, Width, title.Bottom - 1);

            for (int i = 0; i < entries.Count; i++)
            {
                // OnPaint and ItemAt share this geometry, so hover and click hit exactly the rows
                // drawn.
                Rectangle row = GetItemRect(i);
                bool hover = i == hoverIndex;
                if (hover)
                {
                    e.Graphics.FillRectangle(hoverBackBrush, row);
                }

                // Icons are fetched through their lambdas on each paint.
                Image icon = hover ? entries[i].HoverIcon() : entries[i].Icon();
                e.Graphics.DrawImage(icon, row.Left + itemPadding, row.Top + (row.Height - iconSize.Height) / 2, iconSize.Width, iconSize.Height);

                // Text starts after the icon plus half a padding, e.g. 32 + 24 + 16 = 72 before
                // scaling.
                int textLeft = row.Left + itemPadding + iconSize.Width + itemPadding / 2;
                e.Graphics.DrawString(LangEx.Get(entries[i].TitleKey), Fonts.Font16, itemBrush,
                    new Rectangle(textLeft, row.Top, row.Right - textLeft, row.Height), StrFormat.VCenteredHLeft);

                Image arrow = hover ? ResMgr.Table.SetArrowHover : ResMgr.Table.SetArrowNormal;
                // The arrow sits flush with the right padding, mirroring the icon on the left.
                e.Graphics.DrawImage(arrow, row.Right - itemPadding - arrowSize.Width, row.Top + (row.Height - arrowSize.Height) / 2, arrowSize.Width, arrowSize.Height);
                e.Graphics.DrawLine(seperatorPen, row.Left + itemPadding, row.Bottom - 1, row.Right - itemPadding, row.Bottom - 1);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // A point over the title or below the last row gives -1 and clears the highlight.
            SetHoverIndex(ItemAt(e.Location));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHoverIndex(-1);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = ItemAt(e.Location);
            // Right clicks and clicks outside the rows do nothing.
            if (e.Button == MouseButtons.Left && index >= 0)
            {
                ShowPage(index, -1);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // A page handles Escape itself (back to the menu); on the menu it closes the panel.
            if (keyData == Keys.Escape && showingPage == null)
            {
                // Escape is consumed here so it goes no further.
                OwnerContentForm?.ShowExtPanel(MirrorContentForm.PanelIndex.Setting, false);
                return true;
            }
            // Other keys, and Escape while a page is open, continue to normal key processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void AddSubPanel(SettingSubPanel page)
        {
            // Kept hidden until ShowSubPanel shows it, so adding it does not cover the menu.
            page.Visible = false;
            page.Dock = DockStyle.Fill;
            // A page's back event returns to the menu.
            page.BackClick += () => ShowSubPanel(null);
            Controls.Add(page);
        }

        private void ShowSubPanel(SettingSubPanel page)
        {
            // The target page is left as it is here and shown below.
            foreach (Control control in Controls)
            {
                if (control is SettingSubPanel && control != page)
                {
                    control.Visible = false;
                }
            }

            showingPage = page;
            if (page != null)
            {
                page.Visible = true;
                // Brought to the front so it covers the menu, and focused so keys go to the page.
                page.BringToFront();
                page.Focus();
            }
            // The menu's back button shows only with no page open.
            btnBack.Visible = page == null;
            // Clears a highlight left from before, so the menu does not return with a stale
            // hovered row.
            SetHoverIndex(-1);
        }

        private Rectangle GetItemRect(int index)
        {
            // Rows stack under the title, e.g. index 2 starts at 84 + 2 * 56 = 196 before scaling.
            return new Rectangle(0, titleHeight + index * itemHeight, Width, itemHeight);
        }

        private int ItemAt(Point point)
        {
            // Checks the seven rows in order; a point in none of them gives -1.
            for (int i = 0; i < entries.Count; i++)
            {
                if (GetItemRect(i).Contains(point))
                {
                    return i;
                }
            }
            return -1;
        }

        private void SetHoverIndex(int index)
        {
            // Only a change repaints, so moving within one row causes no repaint.
            if (hoverIndex != index)
            {
                hoverIndex = index;
                Cursor = index >= 0 ? Cursors.Hand : Cursors.Default;
                Invalidate();
            }
        }
    }
}
