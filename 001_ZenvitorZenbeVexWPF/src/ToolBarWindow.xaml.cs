/*
 * Turns the buttons of a WPF toolbar window into two events that carry an integer button index, so
 * the owner can react without touching the buttons. Most buttons raise ToolButtonClick, while the
 * keyboard button flips IsKeyboardSelected and raises ToolButtonSelected with the new state. The
 * toolbar keeps at most one instance of each of two child windows in fields, and a Closed handler
 * clears the field. Moving or resizing the toolbar closes both child windows. FullscreenShow
 * switches which buttons are visible, and UpdateConnectView enables the device buttons only while
 * connected.
 */
using log4net;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Interaction logic for ToolBarWindow.xaml
    /// </summary>
    public partial class ToolBarWindow : Window
    {
        private KeyboardDownloadedWindow keyboardDownloadedWindow;

        private KeyboardOpacityWindow keyboardOpacityWindow;

        /// <summary>
        /// Set to true when ShowKeyboardOpacity starts and back to false once the opacity window's
        /// ContentRendered fires.
        /// </summary>
        private bool keyboardOpacityWindowBeginShowing;

        private ILog log = LogManager.GetLogger(typeof(ToolBarWindow));

        public bool IsKeyboardSelected { get; private set; }

        private bool fullscreenShow = false;
        /// <summary>
        /// The setter re-applies the layout only when the value actually changes. Because the field
        /// starts false, assigning false first leaves the layout defined in the XAML untouched.
        /// </summary>
        public bool FullscreenShow
        {
            set
            {
                if (fullscreenShow != value)
                {
                    fullscreenShow = value;
                    OnFullscreenShowChanged();
                }
            }
            get
            {
                return fullscreenShow;
            }
        }

        /// <summary>
        /// Changes the selection state without raising ToolButtonSelected, unlike a click on the
        /// keyboard button.
        /// </summary>
        public void SetKeyboardSelected(bool value)
        {
            IsKeyboardSelected = value;
        }

        /// <summary>
        /// Reuses the live instance if one exists. The Closed handler nulls the field, so the next
        /// call builds a new window, because a closed WPF window cannot be shown again. Topmost is
        /// copied only when the window is created.
        /// </summary>
        public void ShowKeyboardDownloadedWindow()
        {
            if (keyboardDownloadedWindow == null)
            {
                keyboardDownloadedWindow = new KeyboardDownloadedWindow();
                keyboardDownloadedWindow.Owner = this;
                keyboardDownloadedWindow.Topmost = Topmost;
                keyboardDownloadedWindow.Closed += (o, e) =>
                {
                    keyboardDownloadedWindow = null;
                };
            }

            keyboardDownloadedWindow.Show();
        }

        /// <summary>
        /// 更新连接状态
        /// </summary>
        /// <param name="connected"></param>
        public void UpdateConnectView(bool connected)
        {
            // The chained assignment gives all six device buttons the same enabled state.
            fullScreenBtn.IsEnabled = gameKeyBorderBtn.IsEnabled = returnBtn.IsEnabled = homeBtn.IsEnabled = hamburgerBtn.IsEnabled = phoneLightOff.IsEnabled = connected;
        }


        /// <summary>
        /// 更新账户状态
        /// </summary>
        public void UpdateAccount()
        {
        }

        public delegate void ToolButtonClickEventHandler(object sender, int buttonIndex);

        public delegate void ToolButtonSelectedEventHandler(object sender, int buttonIndex, bool selected);

        /// <summary>
        /// The events start with empty handlers, so they can be raised without a null check.
        /// </summary>
        public event ToolButtonClickEventHandler ToolButtonClick = (d, e) => { };

        public event ToolButtonSelectedEventHandler ToolButtonSelected = (d, e, h) => { };

        public event Action<int> KeyboardOpacityChanged = (d) => { };

        public ToolBarWindow()
        {
            InitializeComponent();

            this.SizeChanged += ToolBarWindow_SizeChanged;

            ShowInTaskbar = false;

            // The device buttons stay disabled until UpdateConnectView(true) is called.
            fullScreenBtn.IsEnabled = gameKeyBorderBtn.IsEnabled = returnBtn.IsEnabled = homeBtn.IsEnabled = hamburgerBtn.IsEnabled = phoneLightOff.IsEnabled = false;
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            // Closing here makes the next Show call build a fresh window.
            keyboardOpacityWindow?.Close();
            keyboardDownloadedWindow?.Close();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // While Alt is held, WPF reports the key in SystemKey rather than Key. Marking Alt+F4
            // as handled stops the keyboard from closing the toolbar.
            if (Keyboard.Modifiers == ModifierKeys.Alt)
            {
                if (e.SystemKey == Key.F4)
                {
                    e.Handled = true;
                    return;
                }
            }

            base.OnKeyDown(e);
        }

        private void ToolBarWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            keyboardOpacityWindow?.Close();
            keyboardDownloadedWindow?.Close();
        }

        /// <summary>
        /// OpacityValue is set to 100 only when the window is created. Deactivated hides the window
        /// instead of closing it, so the instance and its last value survive until a move or resize
        /// closes it. AlignRight is refreshed from FullscreenShow on every show.
        /// </summary>
        private void ShowKeyboardOpacity()
        {
            keyboardOpacityWindowBeginShowing = true;

            if (keyboardOpacityWindow == null)
            {
                keyboardOpacityWindow = new KeyboardOpacityWindow();
                keyboardOpacityWindow.OpacityValue = 100;
                keyboardOpacityWindow.Owner = this;
                keyboardOpacityWindow.Closed += (o, e) =>
                {
                    keyboardOpacityWindow = null;
                };
                keyboardOpacityWindow.ContentRendered += (o, e) =>
                {
                    keyboardOpacityWindowBeginShowing = false;
                };
                keyboardOpacityWindow.OpacityValueChanged += () =>
                {
                    // Forwards the picker's current value to KeyboardOpacityChanged listeners.
                    KeyboardOpacityChanged(keyboardOpacityWindow.OpacityValue);
                };
                keyboardOpacityWindow.Deactivated += (o, e) =>
                {
                    keyboardOpacityWindow.Hide();
                };
            }

            keyboardOpacityWindow.AlignRight = FullscreenShow;
            keyboardOpacityWindow.Show();
        }

        private void OnFullscreenShowChanged()
        {
            // Fullscreen mode hides the fullscreen, setting and rotate buttons, shows lock screen,
            // and opens the expander to the right.
            if (FullscreenShow)
            {
                fullScreenBtn.Visibility = Visibility.Collapsed;
                expThin.ExpandDirection = ExpandDirection.Right;
                expThin.HorizontalAlignment = HorizontalAlignment.Right;
                settingBtn.Visibility = Visibility.Collapsed;
                rotateBtn.Visibility = Visibility.Collapsed;
                lockScreenBtn.Visibility = Visibility.Visible;
            }
            else
            {
                fullScreenBtn.Visibility = Visibility.Visible;
                expThin.ExpandDirection = ExpandDirection.Left;
                expThin.HorizontalAlignment = HorizontalAlignment.Left;
                // Leaving fullscreen forces the expander open again.
                expThin.IsExpanded = true;
                settingBtn.Visibility = Visibility.Visible;
                rotateBtn.Visibility = lockScreenBtn.Visibility = Visibility.Collapsed;
            }
        }

        private void accountBtn_Click(object sender, RoutedEventArgs e)
        {
            ToolButtonClick(sender,(int) ToolBarButtonIndex.Account);
        }

        private void fullScreenBtn_Click(object sender, RoutedEventArgs e)
        {
            ToolButtonClick(sender, (int) ToolBarButtonIndex.FullScreen);
        }

        private void gameKeyBorderBtn_Click(object sender, RoutedEventArgs e)
        {
            // The state is toggled before the event is raised, so handlers receive the new value.
            // For example, false becomes true and true is passed.
            IsKeyboardSelected = !IsKeyboardSelected;
            ToolButtonSelected(sender, (int) ToolBarButtonIndex.Keyboard, IsKeyboardSelected);
        }

        private void rotateBtn_Click(object sender, RoutedEventArgs e)
        {
            ToolButtonClick(sender, (int) ToolBarButtonIndex.Rotate);
        }

        private void settingBtn_Click(object sender, RoutedEventArgs e)
        {
            ToolButtonClick(sender, (int) ToolBarButtonIndex.Setting);
        }

        private void aboutBtn_Click(object sender, RoutedEventArgs e)
        {
            ToolButtonClick(sender, (int) ToolBarButtonIndex.About);
        }

        private void returnBtn_Click(object sender, RoutedEventArgs e)
        {
            ToolButtonClick(sender, (int) ToolBarButtonIndex.Return);
        }

        private void homeBtn_Click(object sender, RoutedEventArgs e)
        {
            ToolButtonClick(sender, (int) ToolBarButtonIndex.Home);
        }

        private void hamburgerBtn_Click(object sender, RoutedEventArgs e)
        {
            ToolButtonClick(sender, (int) ToolBarButtonIndex.Hamburger);
        }

        private void lockScreenBtn_Click(object sender, RoutedEventArgs e)
        {
            ToolButtonClick(sender, (int) ToolBarButtonIndex.LockScreen);
        }

        private void phoneLightOff_Click(object sender, RoutedEventArgs e)
        {
            ToolButtonClick(sender, (int) ToolBarButtonIndex.PhoneLightOff);
        }
    }
}
