/*
 * Code-behind for a control that assigns one input, either a keyboard key or the right mouse
 * button, and shows it as a caption or an arrow picture. The choice lives in keySet as a Win32
 * virtual-key code, with -1 meaning the right mouse button and 0 meaning nothing chosen yet. Every
 * change goes through SetKey or SetRightKey, which release the old value and register the new one
 * with KCParent; the parent can then call CheckShowKeyConflict back. Key presses and right clicks
 * arrive through the text box and border handlers, and GetData/SetData move the value to and from
 * a KeyData record.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Zenvitor.ZenbeVex.WPF
{
    public partial class KeySetCtrl : UserControl, IKeyConflictShower, ISetSubCtrl
    {
        /// <summary>
        /// Almost fully transparent white (alpha 1 of 255) for no conflict, and half-transparent
        /// red for a conflict.
        /// </summary>
        private static readonly Brush normalKeyBackBrush = new SolidColorBrush(Color.FromArgb(1, 255, 255, 255));
        private static readonly Brush warnKeyBackBrush = new SolidColorBrush(Color.FromArgb(127, 255, 0, 0));

        private int keySet;
        public int KeySet
        {
            get { return keySet; }
            // The setter never writes keySet itself; SetRightKey or SetKey does, so a key that
            // ConvertKey rejects leaves the old value in place.
            set
            {
                if (keySet != value)
                {
                    if (value == -1)
                        SetRightKey();
                    else
                        SetKey(KeyInterop.KeyFromVirtualKey(value));
                }
            }
        }

        public Action UnFocusHelpHandler { get; set; }
        public Action<bool> ShowHelpHandler { get; set; }
        public IKeyCtrlParent KCParent { get; private set; }

        public void CheckShowKeyConflict(int key, bool conflict)
        {
            // Compares against the code as stored, so a side-specific modifier code such as 0xA0
            // must match exactly.
            if (key == KeySet)
                this.contentBorder.Background = conflict ? warnKeyBackBrush : normalKeyBackBrush;
        }

        public void OnAdded()
        {
            // A fresh control with nothing assigned takes keyboard focus, so the next key press is
            // captured at once.
            if (keySet == default(int))
                Keyboard.Focus(this.txtKey);
        }

        public void OnRemoving()
        {
            KCParent?.RemoveKeyUse(keySet);
        }

        public void OnSetActive(bool active)
        {
        }

        public KeySetCtrl(IKeyCtrlParent kcParent)
        {
            InitializeComponent();
            KCParent = kcParent;
        }

        public void GetData(KeyboardUIData.KeyData data)
        {
            if (data != null)
            {
                // Left/right modifier codes are saved side-neutral, so left Shift (0xA0) is saved
                // as 0x10; -1 and 0 pass through unchanged.
                data.Key = KeyBoardHelper.ConvertSpecialVirtualKey(this.KeySet);
            }
        }

        public void SetData(KeyboardUIData.KeyData data)
        {
            if (data != null)
            {
                // -1 restores the right mouse button and positive codes go through SetKey; 0 or
                // any other negative value leaves the current assignment as it is.
                if (data.Key == -1)
                {
                    SetRightKey();
                }
                else if (data.Key > 0)
                {
                    SetKey(KeyInterop.KeyFromVirtualKey(data.Key));
                }
            }
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape ends capture without changing the key and is not marked handled.
            if (e.Key == Key.Escape)
            {
                UnFocusHelpHandler?.Invoke();
                return;
            }
            Key key = e.Key;
            // While Alt is held, WPF reports Key.System and puts the real key in SystemKey, so Alt
            // combinations and Alt itself reach ConvertKey.
            if (key == Key.System)
                key = e.SystemKey;
            if (SetKey(key))    
                UnFocusHelpHandler?.Invoke();
            // Marked handled for rejected keys as well as accepted ones.
            e.Handled = true;
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // During capture the caption, arrow image and mouse icon are hidden, leaving only the
            // text box.
            this.imgKey.Visibility = this.imgRightMouse.Visibility = this.tbKey.Visibility = Visibility.Hidden;
            ShowHelpHandler?.Invoke(true);
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            this.imgKey.Visibility = this.tbKey.Visibility = Visibility.Visible;
            // The mouse icon returns only when the right mouse button is the assignment.
            this.imgRightMouse.Visibility = keySet == -1 ? Visibility.Visible : Visibility.Hidden;
            ShowHelpHandler?.Invoke(false);
        }

        private void KeyTextBox_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Acts only while the text box is capturing, and marks the event handled so the right
            // click is consumed here.
            if (txtKey.IsFocused)
            {
                txtKey.Text = "";
                SetRightKey();
                UnFocusHelpHandler?.Invoke();
                e.Handled = true;
            }
        }

        private void InputBorder_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Unlike the text box handler, a right click on the border assigns the right mouse
            // button without needing focus first.
            txtKey.Text = "";
            SetRightKey();
            UnFocusHelpHandler?.Invoke();
        }

        private void SetRightKey()
        {
            // The old code is released before keySet is overwritten, and -1 is registered
            // afterwards, keeping the parent's counts in step.
            KCParent?.RemoveKeyUse(keySet);
            this.keySet = -1;
            KCParent?.AddKeyUse(keySet);
            this.imgRightMouse.Visibility = Visibility.Visible;
            imgKey.Source = null;
            this.tbKey.Text = "";
        }

        private bool SetKey(Key key)
        {
            string keyStr, imgStr;
            if (!KeyBoardHelper.ConvertKey(key, out keyStr, out imgStr))
                return false;
            // ConvertKey returned true, so exactly one of keyStr and imgStr is set; the mouse icon
            // is hidden either way.
            this.imgRightMouse.Visibility = Visibility.Hidden;
            if (!string.IsNullOrEmpty(keyStr))
            {
                this.imgKey.Source = null;
                tbKey.Text = keyStr;
            }
            else if (!string.IsNullOrEmpty(imgStr))
            {
                tbKey.Text = "";
                SetKeyImage(this.imgKey, imgStr);
            }
            // Example: Key.A gives 0x41. The parent is updated only when the code changes, so
            // pressing the same key again adds no second registration.
            int virKey = KeyInterop.VirtualKeyFromKey(key);
            if (virKey != keySet)
            {
                KCParent?.RemoveKeyUse(keySet);
                this.keySet = virKey;
                KCParent?.AddKeyUse(keySet);
            }
            return true;
        }

        /// <summary>
        /// Vertical arrows are sized 11.7 by 19.59 and horizontal ones the other way round; an
        /// unknown name leaves the image unchanged.
        /// </summary>
        private void SetKeyImage(Image img, string imgStr)
        {
            if (img == null || string.IsNullOrEmpty(imgStr))
                return;
            this.imgKey.Visibility = Visibility.Visible;
            if (imgStr == "ArrowUp")
            {
                img.Source = this.Resources["arrowUpDrawingImage"] as DrawingImage;
                img.Width = 11.7;
                img.Height = 19.59;
            }
            else if (imgStr == "ArrowLeft")
            {
                img.Source = this.Resources["arrowLeftDrawingImage"] as DrawingImage;
                img.Width = 19.59;
                img.Height = 11.7;
            }
            else if (imgStr == "ArrowRight")
            {
                img.Source = this.Resources["arrowRightDrawingImage"] as DrawingImage;
                img.Width = 19.59;
                img.Height = 11.7;
            }
            else if (imgStr == "ArrowDown")
            {
                img.Source = this.Resources["arrowDownDrawingImage"] as DrawingImage;
                img.Width = 11.7;
                img.Height = 19.59;
            }
        }
    }
}
