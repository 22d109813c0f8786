/*
 * Edits one aim binding: a single key plus horizontal and vertical sensitivity, each held between
 * 1 and 10, and an on/off switch. Key choices come from the key box, where a key press assigns a
 * key and right-clicking the focused box clears it. Each key change goes through SetKey, which
 * keeps the parent's key-use list in step by removing the old code before adding the new one.
 * Property setters go through SetProperty, so the labels are refreshed only when a value really
 * changes. GetData and SetData copy the key and sensitivities to and from the data object, storing
 * -1 when no key is set.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// AimSetCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class AimSetCtrl : UserControl, IKeyConflictShower, ISetSubCtrl
    {
        /// <summary>
        /// Virtual-key code of the bound key; -1 (or 0 before OnAdded) means no key is bound.
        /// </summary>
        public int aimKey = 0;

        private bool isOn = true;
        public bool IsOn
        {
            get { return isOn; }
            set { SetProperty(nameof(IsOn), ref isOn, value); }
        }

        private int sensX = 1;
        public int SensX
        {
            get { return sensX; }
            // Out-of-range values are clamped before the comparison, so when SensX is 10 an
            // increment gives 11, which becomes 10, equals the stored value, and leaves the label
            // untouched.
            set { SetProperty(nameof(SensX), ref sensX, value < 1 ? 1 : value > 10 ? 10 : value); }
        }

        private int sensY = 1;
        public int SensY
        {
            get { return sensY; }
            set { SetProperty(nameof(SensY), ref sensY, value < 1 ? 1 : value > 10 ? 10 : value); }
        }

        /// <summary>
        /// Nearly transparent but not fully, so the border looks empty yet can still receive mouse
        /// hits.
        /// </summary>
        private static readonly Brush normalKeyBackBrush = new SolidColorBrush(Color.FromArgb(1, 0xff, 0xff, 0xff));
        private static readonly Brush warnKeyBackBrush = new SolidColorBrush(Color.FromArgb(0x7f, 0xff, 0x00, 0x00));

        /// <summary>
        /// 目标键状态
        /// </summary>
        public int AimKey { get { return aimKey; } }

        public Action UnFocusHelpHandler { get; set; }
        public Action<bool> ShowHelpHandler { get; set; }
        public IKeyCtrlParent KCParent { get; set; }

        public AimSetCtrl(IKeyCtrlParent kcParent)
        {
            InitializeComponent();
            KCParent = kcParent;
        }

        public void CheckShowKeyConflict(int key, bool conflict)
        {
            // Only the conflict report for this control's own key recolours it; reports for other
            // keys are ignored.
            if (key == AimKey)
            {
                contentBorder.Background = conflict ? warnKeyBackBrush : normalKeyBackBrush;
            }
        }

        public void OnAdded()
        {
            // A fresh control with no key registers -1 with the parent through SetKey and shows
            // the right-mouse placeholder.
            if (aimKey <= 0)
            {
                SetKey(Key.None);
            }
        }

        public void OnRemoving()
        {
            KCParent?.RemoveKeyUse(aimKey);
        }

        public void OnSetActive(bool active)
        {
            // Hidden rather than Collapsed, so the sensitivity borders keep their layout space
            // while inactive.
            bdSensX.Visibility = bdSensY.Visibility = active ? Visibility.Visible : Visibility.Hidden;
        }

        public void GetData(KeyboardUIData.AimData data)
        {
            if (data != null)
            {
                // Any non-positive key is written out as -1.
                data.Key = AimKey <= 0 ? -1 : AimKey;
                data.SensX = SensX;
                data.SensY = SensY;
            }
        }

        public void SetData(KeyboardUIData.AimData data)
        {
            if (data != null)
            {
                SetKey(KeyInterop.KeyFromVirtualKey(data.Key <= 0 ? -1 : data.Key));
                SensX = data.SensX;
                SensY = data.SensY;
            }
        }

        #region 界面事件

        private void BorderOnOff_MouseDown(object sender, MouseButtonEventArgs e)
        {
            IsOn = !IsOn;

            e.Handled = true;
        }

        private void KeyTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape only drops focus; it is not recorded as a key and the event is left
            // unhandled.
            if (e.Key == Key.Escape)
            {
                UnFocusHelpHandler?.Invoke();

                return;
            }

            // Focus is dropped only when SetKey accepts the key, so an unsupported key keeps the
            // box focused for another try; the event is handled either way.
            if (SetKey(e.Key))
            {
                UnFocusHelpHandler?.Invoke();
            }

            e.Handled = true;
        }

        private void KeyTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            tbKey.Visibility = imgKey.Visibility = imgRightMouse.Visibility = Visibility.Hidden;

            ShowHelpHandler?.Invoke(true);
        }

        private void KeyTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            tbKey.Visibility = imgKey.Visibility = Visibility.Visible;

            // The right-mouse placeholder shows again only when no key is bound.
            imgRightMouse.Visibility = AimKey > 0 ? Visibility.Hidden : Visibility.Visible;

            ShowHelpHandler?.Invoke(false);
        }

        private void KeyTextBox_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A right click on the focused box clears the binding; on an unfocused box it only
            // gives focus.
            if (txtKey.IsFocused)
            {
                txtKey.Text = "";

                SetKey(Key.None);

                UnFocusHelpHandler?.Invoke();

                e.Handled = true;
            }
            else
            {
                txtKey.Focus();
            }

        }

        private void InputBorder_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (txtKey.IsFocused)
            {
                txtKey.Text = "";

                SetKey(Key.None);

                UnFocusHelpHandler?.Invoke();
            }
            else
            {
                txtKey.Focus();
            }
        }

        private void InputBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            txtKey.Focus();
        }

        private void SensButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender == btnAddX) SensX++;
            else if (sender == btnReduceX) SensX--;
            else if (sender == btnAddY) SensY++;
            else if (sender == btnReduceY) SensY--;
        }

        #endregion

        #region 实现OnPropertyChanged方式2

        /// <summary>
        /// Maps each changed property name to its UI update; names without a case do nothing.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            switch (name)
            {
                case nameof(IsOn):
                    OnIsOnChanged();
                    break;
                case nameof(SensX):
                    tbX.Text = SensX.ToString();
                    break;
                case nameof(SensY):
                    tbY.Text = SensY.ToString();
                    break;
            }
        }

        private void OnIsOnChanged()
        {
            imgOnOff.HorizontalAlignment = IsOn ? HorizontalAlignment.Left : HorizontalAlignment.Right;

            tbOnOff.Text = IsOn ? "ON" : "OFF";
        }

        #endregion

        // PropertyChanged tools
        private void SetProperty<T>(string name, ref T field, T value)
        {
            // Assigning an equal value is a no-op, so OnPropertyChanged runs only on real changes.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;

                OnPropertyChanged(name);
            }
        }


        private bool SetKey(Key key)
        {
            // Both images are hidden first; each branch below turns on the one it needs, and a
            // rejected key leaves both hidden.
            imgKey.Visibility = imgRightMouse.Visibility = Visibility.Hidden;

            if (key == Key.None)
            {
                // The old code is released before -1 is stored and registered, so the parent never
                // counts the old key for this control twice.
                KCParent?.RemoveKeyUse(aimKey);

                aimKey = -1;

                KCParent?.AddKeyUse(aimKey);

                imgRightMouse.Visibility = Visibility.Visible;
                imgKey.Source = null;
                tbKey.Text = "";

                return true;
            }

            // Keys that KeyBoardHelper cannot turn into text or an image are rejected, and the
            // binding stays as it was.
            if (!KeyBoardHelper.ConvertKey(key, out var text, out var image))
            {
                return false;
            }

            var newKey = KeyInterop.VirtualKeyFromKey(key);

            // Re-pressing the bound key leaves the parent's key-use list alone and only refreshes
            // the display.
            if (newKey != aimKey)
            {
                KCParent?.RemoveKeyUse(aimKey);

                aimKey = newKey;

                KCParent?.AddKeyUse(aimKey);
            }

            // Text wins over an image; if both are empty, the display is left as it was.
            if (!string.IsNullOrEmpty(text))
            {
                imgKey.Source = null;
                tbKey.Text = text;
            }
            else if (!string.IsNullOrEmpty(image))
            {
                tbKey.Text = "";

                SetKeyImage(imgKey, image);

                imgKey.Visibility = Visibility.Visible;
            }

            return true;
        }

        /// <summary>
        /// 显示特性键按钮
        /// </summary>
        /// <param name="img"></param>
        /// <param name="imgStr"></param>
        private void SetKeyImage(Image img, string imgStr)
        {
            if (img == null || string.IsNullOrEmpty(imgStr))
            {
                return;
            }

            // Only four arrow names are known; any other name leaves the image unchanged. Vertical
            // arrows get the narrow width and tall height, horizontal ones the reverse.
            if (imgStr == "ArrowUp")
            {
                img.Source = Resources["arrowUpDrawingImage"] as DrawingImage;
                img.Width = 11.7;
                img.Height = 19.59;
            }
            else if (imgStr == "ArrowLeft")
            {
                img.Source = Resources["arrowLeftDrawingImage"] as DrawingImage;
                img.Width = 19.59;
                img.Height = 11.7;
            }
            else if (imgStr == "ArrowRight")
            {
                img.Source = Resources["arrowRightDrawingImage"] as DrawingImage;
                img.Width = 19.59;
                img.Height = 11.7;
            }
            else if (imgStr == "ArrowDown")
            {
                img.Source = Resources["arrowDownDrawingImage"] as DrawingImage;
                img.Width = 11.7;
                img.Height = 19.59;
            }

        }
    }
}
