/*
 * Code-behind for a four-way stick control whose up, left, right and down directions are each
 * bound to a keyboard key, starting as W, A, D and S. Each direction's text box, caption and image
 * are found by the Tag string "Up", "Left", "Right" or "Down" in the controls dictionary, so the
 * element tags must use exactly these names. The four keys are Win32 virtual-key codes held in
 * fields. SetKey and SetProperty both release a direction's old code and register its new one with
 * KCParent, and the parent can call CheckShowKeyConflict back to mark duplicates. GetData and
 * LoadData copy the four codes to and from a RockerData record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows;

namespace Zenvitor.ZenbeVex.WPF
{
    public partial class RockerSetCtrl : UserControl, IKeyConflictShower, ISetSubCtrl
    {
        /// <summary>
        /// Almost fully transparent white for a direction with no conflict, and half-transparent
        /// red for one the parent reports as conflicting.
        /// </summary>
        private static readonly Brush normalKeyBackBrush = new SolidColorBrush(Color.FromArgb(1, 255, 255, 255));
        private static readonly Brush warnKeyBackBrush = new SolidColorBrush(Color.FromArgb(127, 255, 0, 0));

        /// <summary>
        /// 上按键
        /// </summary>
        private int upKey;
        public int UpKey
        {
            get { return upKey; }
            // Values are Win32 virtual-key codes; a changed value goes through SetProperty, which
            // moves the key's registration in KCParent and relabels the cell through SetKey.
            set { SetProperty("UpKey", ref upKey, value); }
        }

        /// <summary>
        /// 左按键
        /// </summary>
        private int leftKey;
        public int LeftKey
        {
            get { return leftKey; }
            set { SetProperty("LeftKey", ref leftKey, value); }
        }

        /// <summary>
        /// 右按键
        /// </summary>
        private int rightKey;
        public int RightKey
        {
            get { return rightKey; }
            set { SetProperty("RightKey", ref rightKey, value); }
        }

        /// <summary>
        /// 下按键
        /// </summary>
        private int downKey;
        public int DownKey
        {
            get { return downKey; }
            set { SetProperty("DownKey", ref downKey, value); }
        }

        public IKeyCtrlParent KCParent { get; private set; }
        public Action<bool> ShowHelpHandler { get; set; }
        /// <summary>
        /// Maps each direction tag to its text box (input), text block (caption) and image (arrow
        /// picture); filled once in the constructor.
        /// </summary>
        private Dictionary<string, Tuple<TextBox, TextBlock, Image>> controls = new Dictionary<string, Tuple<TextBox, TextBlock, Image>>();
        public RockerSetCtrl(IKeyCtrlParent kcParent)
        {
            // Must run first, because the tuples below capture the named elements it creates.
            InitializeComponent();
            KCParent = kcParent;
            controls.Add("Up", new Tuple<TextBox, TextBlock, Image>(txtUp, tbUp, imgUp));
            controls.Add("Left", new Tuple<TextBox, TextBlock, Image>(txtLeft, tbLeft, imgLeft));
            controls.Add("Right", new Tuple<TextBox, TextBlock, Image>(txtRight, tbRight, imgRight));
            controls.Add("Down", new Tuple<TextBox, TextBlock, Image>(txtDown, tbDown, imgDown));

            // Letter virtual-key codes equal uppercase ASCII, so 'W' converts to 0x57. The fields
            // start at 0, so each call releases 0 and registers the default key with the parent.
            SetKey("Up", KeyInterop.KeyFromVirtualKey('W'));
            SetKey("Left", KeyInterop.KeyFromVirtualKey('A'));
            SetKey("Right", KeyInterop.KeyFromVirtualKey('D'));
            SetKey("Down", KeyInterop.KeyFromVirtualKey('S'));
        }

        public void CheckShowKeyConflict(int key, bool conflict)
        {
            // The four checks are independent, so when two directions share a key, both cells are
            // colored.
            if (key == UpKey)
                bdUp.Background = conflict ? warnKeyBackBrush : normalKeyBackBrush;
            if (key == LeftKey)
                bdLeft.Background = conflict ? warnKeyBackBrush : normalKeyBackBrush;
            if (key == RightKey)
                bdRight.Background = conflict ? warnKeyBackBrush : normalKeyBackBrush;
            if (key == DownKey)
                bdDown.Background = conflict ? warnKeyBackBrush : normalKeyBackBrush;
        }

        public void OnAdded()
        {
        }

        public void OnRemoving()
        {
            // Releases the registration held by each of the four directions.
            KCParent?.RemoveKeyUse(UpKey);
            KCParent?.RemoveKeyUse(LeftKey);
            KCParent?.RemoveKeyUse(RightKey);
            KCParent?.RemoveKeyUse(DownKey);
        }

        public void OnSetActive(bool active)
        {
        }

        public void GetData(KeyboardUIData.RockerData data)
        {
            if (data != null)
            {
                // Codes are copied as stored, without the left/right modifier folding that
                // KeySetCtrl.GetData applies.
                data.UpKey = this.UpKey;
                data.LeftKey = this.LeftKey;
                data.RightKey = this.RightKey;
                data.DownKey = this.DownKey;
            }
        }

        public void LoadData(KeyboardUIData.RockerData data)
        {
            if (data != null)
            {
                // Goes through SetKey, so a code that ConvertKey rejects keeps the direction's
                // current key; a stored 0 maps to Key.None and leaves the default in place.
                SetKey("Up", KeyInterop.KeyFromVirtualKey(data.UpKey));
                SetKey("Left", KeyInterop.KeyFromVirtualKey(data.LeftKey));
                SetKey("Right", KeyInterop.KeyFromVirtualKey(data.RightKey));
                SetKey("Down", KeyInterop.KeyFromVirtualKey(data.DownKey));
            }
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // The sender's Tag names the direction; a box without a known tag is ignored.
            string tag = (sender as TextBox)?.Tag as string;
            if (tag == null || !controls.ContainsKey(tag))
                return;
            if (e.Key == Key.Escape)
            {
                // Escape and accepted keys both call imgCenter.Focus() to leave the text box;
                // Escape is not marked handled.
                imgCenter.Focus();
                return;
            }
            // Unlike KeySetCtrl, this handler does not read SystemKey, so keys pressed with Alt
            // arrive as Key.System, which ConvertKey rejects.
            if(SetKey(tag, e.Key))
                imgCenter.Focus();
            e.Handled = true;
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            string tag = (sender as TextBox)?.Tag as string;
            if (tag != null && controls.ContainsKey(tag))
            {
                Tuple<TextBox, TextBlock, Image> tuple = controls[tag];
                TextBlock tb = tuple.Item2;
                Image img = tuple.Item3;
                // Hides the focused direction's caption and picture during capture; the help
                // handler runs even for an unknown tag.
                img.Visibility = tb.Visibility = Visibility.Hidden;
            }
            ShowHelpHandler?.Invoke(true);
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            string tag = (sender as TextBox)?.Tag as string;
            if (tag != null && controls.ContainsKey(tag))
            {
                Tuple<TextBox, TextBlock, Image> tuple = controls[tag];
                TextBlock tb = tuple.Item2;
                Image img = tuple.Item3;
                img.Visibility = tb.Visibility = Visibility.Visible;
            }
            ShowHelpHandler?.Invoke(false);
        }

        private void InputBorder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking a direction's border forwards focus to the text box with the same tag,
            // which starts capture.
            string tag = (sender as Border)?.Tag as string;
            if (tag != null && controls.ContainsKey(tag))
            {
                controls[tag].Item1.Focus();
            }
        }

        /// <summary>
        /// Returns false and changes nothing for an unknown tag or a rejected key. Otherwise it
        /// relabels the cell and, if the code changed, moves the registration. For example,
        /// pressing Q in the Up cell shows "Q", releases the old up code and registers 0x51.
        /// </summary>
        private bool SetKey(string tag, Key key)
        {
            if (tag == null || !controls.ContainsKey(tag))
                return false;
            string keyStr, imgStr;
            if (!KeyBoardHelper.ConvertKey(key, out keyStr, out imgStr))
                return false;
            if (!string.IsNullOrEmpty(keyStr))
            {
                controls[tag].Item2.Text = keyStr;
                controls[tag].Item3.Source = null;
            }
            else if (!string.IsNullOrEmpty(imgStr))
            {
                controls[tag].Item2.Text = "";
                SetKeyImage(controls[tag].Item3, imgStr);
            }
            // Writes the backing fields directly rather than the properties, so SetProperty and
            // OnPropertyChanged are not entered again.
            int virKey = KeyInterop.VirtualKeyFromKey(key);
            if (tag == "Up")
            {
                if (virKey != upKey)
                {
                    KCParent?.RemoveKeyUse(upKey);
                    this.upKey = virKey;
                    KCParent?.AddKeyUse(upKey);
                }
            }
            else if (tag == "Left")
            {
                if (virKey != leftKey)
                {
                    KCParent?.RemoveKeyUse(leftKey);
                    this.leftKey = virKey;
                    KCParent?.AddKeyUse(leftKey);
                }
            }
            else if (tag == "Right")
            {
                if (virKey != rightKey)
                {
                    KCParent?.RemoveKeyUse(rightKey);
                    this.rightKey = virKey;
                    KCParent?.AddKeyUse(rightKey);
                }
            }
            else if (tag == "Down")
            {
                if (virKey != downKey)
                {
                    KCParent?.RemoveKeyUse(downKey);
                    this.downKey = virKey;
                    KCParent?.AddKeyUse(downKey);
                }
            }
            return true;
        }

        /// <summary>
        /// Vertical arrows are sized 11.7 by 19.59 and horizontal ones the other way round.
        /// Visibility is left to the focus handlers, and an unknown name changes nothing.
        /// </summary>
        private void SetKeyImage(Image img, string imgStr)
        {
            if (img == null || string.IsNullOrEmpty(imgStr))
                return;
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

        private void OnPropertyChanged(string name)
        {
            // Runs after SetProperty has stored the new code, so when the code survives the Key
            // round trip, SetKey's own comparison finds no change and only relabels the cell.
            if (name == "UpKey")
                SetKey("Up", KeyInterop.KeyFromVirtualKey(UpKey));
            else if (name == "LeftKey")
                SetKey("Left", KeyInterop.KeyFromVirtualKey(LeftKey));
            else if (name == "RightKey")
                SetKey("Right", KeyInterop.KeyFromVirtualKey(RightKey));
            else if (name == "DownKey")
                SetKey("Down", KeyInterop.KeyFromVirtualKey(DownKey));
        }

        private void SetProperty<T>(string name, ref T field, T value)
        {
            // Used only with the int key fields, which Convert.ToInt32 passes through as codes.
            // The old code is released before the field is overwritten, and the new one is
            // registered before OnPropertyChanged relabels the cell.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                KCParent?.RemoveKeyUse(Convert.ToInt32(field));
                field = value;
                KCParent?.AddKeyUse(Convert.ToInt32(field));
                OnPropertyChanged(name);
            }
        }
    }
}
