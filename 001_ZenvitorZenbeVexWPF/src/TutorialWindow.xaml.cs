/*
 * Steps through three tutorial tips with previous and next buttons. TipIndex is limited to 1 to 3.
 * Each accepted change shows the matching tip, enables or disables the arrows at the ends and
 * loads that tip's localized title and description. MoreDetailClick passes the "more details" link
 * click to the owner.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// TutorialWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TutorialWindow : Window
    {
        /// <summary>
        /// Starts as an empty action, so a click with no handler attached does nothing.
        /// </summary>
        public Action MoreDetailClick = () => { };

        /// <summary>
        /// Ignores values outside 1 to 3 and unchanged values. A Next click at tip 3 tries 4, which
        /// is rejected, so the view stays unchanged.
        /// </summary>
        private int TipIndex
        {
            get { return tipIndex; }
            set
            {
                if (tipIndex != value && value >= 1 && value <= 3)
                {
                    tipIndex = value;
                    OnTipIndexChanged();
                }
            }
        }

        /// <summary>
        /// Starts at 0, so setting TipIndex to 1 in the constructor counts as a change and draws
        /// the first tip.
        /// </summary>
        private int tipIndex;

        public TutorialWindow()
        {
            InitializeComponent();
            LoadVisualStyles();
            TipIndex = 1;
        }

        private void btnPreviews_Click(object sender, RoutedEventArgs e)
        {
            this.TipIndex--;
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            this.TipIndex++;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void lnkMoreDetails_Click(object sender, RoutedEventArgs e)
        {
            this.MoreDetailClick();
        }

        /// <summary>
        /// Gives each arrow button four images, passing the hover image twice. The last image is
        /// the disabled one, used when OnTipIndexChanged disables that arrow.
        /// </summary>
        private void LoadVisualStyles()
        {
            btnPreviews.SetImages(
                ImageResFileHelper.GetPngImage("arrowLeftNormal_2x", true),
                ImageResFileHelper.GetPngImage("arrowLeftHover_2x", true),
                ImageResFileHelper.GetPngImage("arrowLeftHover_2x", true),
                ImageResFileHelper.GetPngImage("arrowLeftDisable_2x", true)
                );
            btnNext.SetImages(
                ImageResFileHelper.GetPngImage("arrowRightNormal_2x", true),
                ImageResFileHelper.GetPngImage("arrowRightHover_2x", true),
                ImageResFileHelper.GetPngImage("arrowRightHover_2x", true),
                ImageResFileHelper.GetPngImage("arrowRightDisable_2x", true)
                );
        }

        /// <summary>
        /// Shows exactly one tip panel and keeps the others hidden, not collapsed. Previous is
        /// disabled on tip 1 and Next on tip 3.
        /// </summary>
        private void OnTipIndexChanged()
        {
            tip1.Visibility = TipIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            tip2.Visibility = TipIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            tip3.Visibility = TipIndex == 3 ? Visibility.Visible : Visibility.Hidden;

            btnPreviews.IsEnabled = TipIndex > 1;
            btnNext.IsEnabled = TipIndex < 3;

            if (TipIndex == 1)
            {
                tbTitle.Text = L10N.Get("NewerTip1Title");
                tbDesc.Text = L10N.Get("NewerTip1Desc");
            }
            else if (TipIndex == 2)
            {
                tbTitle.Text = L10N.Get("NewerTip2Title");
                tbDesc.Text = L10N.Get("NewerTip2Desc");
            }
            else if (TipIndex == 3)
            {
                tbTitle.Text = L10N.Get("NewerTip3Title");
                tbDesc.Text = L10N.Get("NewerTip3Desc");
            }
        }
    }
}
