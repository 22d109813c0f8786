/*
 * Shows one local IP address in a label, with a dropdown button for picking another when more than
 * one exists. The chosen address is static, so every instance shares it and hears of changes
 * through one static event. On load, InitIP takes the list from NetHelper.GetAddressIP, fills the
 * menu, falls back to MostLikelyUsingIP when nothing is chosen yet, then SelectIP updates the
 * label and width. UpdateLayout centres each child vertically and lines them up left to right.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Zenvitor.CommUtilities;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class IPSelectCtrl : UserControl
    {
        /// <summary>
        /// The setter raises SelectedIPChanged only when the new value differs; while the stored
        /// value is null it always fires, even for another null.
        /// </summary>
        public static IPAddress SelectedIP
        {
            get => selectedIP;
            set
            {
                if (selectedIP == null || !selectedIP.Equals(value))
                {
                    selectedIP = value;
                    SelectedIPChanged();
                }
            }
        }
        static IPAddress selectedIP;
        /// <summary>
        /// Starts as an empty delegate so SelectedIPChanged() can be invoked with no subscribers.
        /// </summary>
        public static event Action SelectedIPChanged = () => { };
        public IPSelectCtrl()
        {
            InitializeComponent();
            LoadVisualStyles();
        }
        public void UpdateLanuage()
        {
            btnChooseIP.SetToolTipText(LangEx.Get("SelectIP"));
        }
        int spacing = DpiHelper.GetScaledValue(4, ScaleXY.X);
        public void UpdateWidth()
        {
            // With spacing 4 and the designer sizes (title 23, address 95, button 24), this gives
            // 23+4+95+4+24 = 150.
            this.Width = lblTitle.Width + spacing + lblIp.Width + spacing + btnChooseIP.Width;
        }
        public void UpdateIPShow()
        {
            // Needs an address to be selected already, since ToString is called on selectedIP.
            lblIp.Text = selectedIP.ToString();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateLayout();
            SizeChanged += (a, d) => UpdateLayout();
            if (!DesignMode)
            {
                InitIP();
            }
        }
        private void meuIPs_Opening(object sender, CancelEventArgs e)
        {
            foreach (var item in meuIPs.Items)
            {
                var itemEx = item as ToolStripMenuItem;
                if (itemEx == null)
                    continue;
                itemEx.Checked = (selectedIP != null && (itemEx.Tag as IPAddress)?.Equals(selectedIP) == true);
            }
        }
        private void btnChooseIP_Click(object sender, EventArgs e)
        {
            meuIPs.Show(this, 0, btnChooseIP.Height);
        }
        private void ShowIPOnMenu(List<IPAddress> list)
        {
            meuIPs.Items.Clear();
            // With one address or none, the menu stays empty, which matches the button being
            // hidden in InitIP.
            if (list.Count > 1)
            {
                foreach (var item in list)
                {
                    var itemEx = new ToolStripMenuItemEx
                    {
                        Tag = item,
                        Text = item.ToString(),
                        Font = Fonts.Font12,
                        Padding = ToolStripMenuItemEx.DefaultPaddingEx
                    };
                    // A Tag that is not an IPAddress gives null, which SelectIP ignores.
                    itemEx.Click += (o, e) => SelectIP((o as ToolStripMenuItem)?.Tag as IPAddress);
                    meuIPs.Items.Add(itemEx);
                }
            }
        }
        private void InitIP()
        {
            var lists = NetHelper.GetAddressIP();
            ShowIPOnMenu(lists);

            btnChooseIP.Visible = lists.Count > 1;
            // An address chosen by an earlier instance is kept, because the field is static.
            if (SelectedIP == null)
            {
                SelectedIP = NetHelper.MostLikelyUsingIP(lists);
            }
            // Runs even when the selection already existed, so this instance's label and width
            // show it; a null result leaves the placeholder text.
            SelectIP(SelectedIP);
        }
        private void SelectIP(IPAddress ip)
        {
            if (ip != null)
            {
                SelectedIP = ip;
                lblIp.Text = ip.ToString();
                UpdateWidth();
            }
        }
        private void UpdateLayout()
        {
            SuspendLayout();
            // For a height of 32 and a label height of 12, Top is (32-12)/2 = 10.
            lblTitle.Top = (Height - lblTitle.Height) / 2;
            lblIp.Top = (Height - lblIp.Height) / 2;
            lblIp.Left = lblTitle.Right + spacing;
            btnChooseIP.Location = new Point(lblIp.Right + spacing, (Height - btnChooseIP.Height) / 2);
            ResumeLayout();
        }
        private void LoadVisualStyles()
        {
            Font = Fonts.Font14;
            meuIPs.ImageScalingSize = DpiHelper.GetScaledSize(22, 22); // IP框中下拉菜单的图标放大缩小比例
            meuIPs.Renderer = new NotifyIconToolStripRender(); // IP框中下拉菜单的主题设置

            btnChooseIP.ImageSize = DpiHelper.GetScaledSize(8, 8);
            btnChooseIP.SetImages(ResMgr.Table.DropdownNormal, ResMgr.Table.DropdownHover, ResMgr.Table.DropdownDown);
        }

    }
}
