using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;
using Matrix = System.Windows.Media.Matrix;
using MessageBox = System.Windows.MessageBox;

namespace Zenvitor.ZenbeVex.WPF
{
    public partial class KeyboardSettingWindow : Window, IKeyCtrlParent
    {
        public bool FullscreenShow { get; set; }

        /// <summary>
        /// True while the user is editing the layout; only a real change runs OnIsSettingChanged,
        /// so setting the same value twice does not re-toggle click-through or re-raise
        /// IsSettingChanged.
        /// </summary>
        public bool IsSetting
        {
            get => isSetting;
            set
            {
                if (isSetting != value)
                {
                    isSetting = value;
                    OnIsSettingChanged();
                }
            }
        }

        private bool isSetting = true;

        public double KeyboardOpacity
        {
            get => keyboardOpacity;
            set
            {
                // Clamps to 0..1, e.g. 1.4 becomes 1 and -0.3 becomes 0. While editing the window
                // stays fully opaque, so the value only takes effect once editing ends.
                var t = (value > 1 ? 1 : (value < 0 ? 0 : value));
                keyboardOpacity = t;
                if (!IsSetting) this.Opacity = keyboardOpacity;
            }
        }

        private double keyboardOpacity = 0.2;

        //  键位设置保存按钮回调
        public event Action<KeyboardUIData> KeyboardDataSave;

        //  键位设置还原按钮回调
        public event Action KeyboardDataReset;

        public event Action IsSettingChanged;

        public string AppName { get; set; }

        /// <summary>
        /// Width-to-height ratio of the window, or 0 when Height is not positive so a zero height
        /// never divides.
        /// </summary>
        public double WHRatio => Height > 0 ? Width / Height : 0;

        public KeyboardUIData Data { get; private set; }

        private Dictionary<string, Action> topButtonHandlers = new Dictionary<string, Action>();

        public KeyboardSettingWindow()
        {
            InitializeComponent();
            Loaded += OnLoaded;

            //  支持键盘输入（wpf默认不支持）
            ElementHost.EnableModelessKeyboardInterop(this);
        }

        /// <summary>
        /// Item1 is the last loaded or saved layout, used as the baseline when Close checks for
        /// changes; Item2 tells whether its controls were already built (true) or must wait for
        /// OnLoaded (false).
        /// </summary>
        private Tuple<KeyboardUIData, bool> preLoadData;

        /// <summary>
        /// Clears the canvas first in every case, so passing null leaves an empty layout but keeps
        /// the previous Data.
        /// </summary>
        public void LoadKeyboardData(KeyboardUIData data)
        {
            RemoveAllSetCtrls();
            if (data != null)
            {
                // Stored values are fractions of the canvas size, so building controls before the
                // canvas has a size would give them zero size and position; until then they are
                // deferred to OnLoaded.
                if (canvas.ActualWidth > 0 && canvas.ActualHeight > 0)
                {
                    preLoadData = new Tuple<KeyboardUIData, bool>(data, true);
                    CreateSetCtrls(data);
                }
                else
                {
                    preLoadData = new Tuple<KeyboardUIData, bool>(data, false);
                }
                Data = data;
            }
        }

        public void ClearSetttings()
        {
            RemoveAllSetCtrls();
        }

        private static readonly Brush nosettingBkgBrush = Brushes.Transparent;
        private static readonly Brush settingBkgBrush = new SolidColorBrush(Color.FromArgb(63, 0, 0, 0));

        /// <summary>
        /// Counts how many controls use each key; reaching a second user of a key marks it as
        /// conflicting.
        /// </summary>
        public void AddKeyUse(int key)
        {
            if (!keysUsingCount.ContainsKey(key))
            {
                keysUsingCount.Add(key, 1);
            }
            else
            {
                var t = keysUsingCount[key] + 1;
                keysUsingCount[key] = t;
                // t is at least 2 here, so every further user of an already conflicting key
                // re-sends the conflict notice.
                if (t > 1) KeyConflict(key, true);
            }
        }
        /// <summary>
        /// Keys never registered are ignored; the entry stays in the dictionary even at a count of
        /// zero.
        /// </summary>
        public void RemoveKeyUse(int key)
        {
            if (keysUsingCount.ContainsKey(key))
            {
                var t = keysUsingCount[key] - 1;
                keysUsingCount[key] = t;
                // Only the drop from 2 to 1 clears the conflict; dropping from 3 to 2 leaves it
                // shown.
                if (t == 1) KeyConflict(key, false);
            }
        }

        public KeyboardUIData GetKeyboardData()
        {
            return Data = GetKeyboardUIData();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            UpdateButtonsLayout();
            // Subscribed here rather than in the constructor so the button panels are first laid
            // out once the window is loaded.
            SizeChanged += (o, args) =>
            {
                UpdateButtonsLayout();
            };

            if (preLoadData != null && !preLoadData.Item2)
            {
                CreateSetCtrls(preLoadData.Item1);
                preLoadData = null;
            }
            DeslectAllSetCtrls();

            // Registered in OnLoaded with Add, so a second Loaded event on the same window would
            // throw on the duplicate keys.
            topButtonHandlers.Add("Rocker", OnSetRockerClick);
            topButtonHandlers.Add("Button", OnSetButtonClick);
            topButtonHandlers.Add("Aim", OnSetAimClick);
            topButtonHandlers.Add("Fire", OnSetFireClick);
            topButtonHandlers.Add("Help", OnHelpClick);
            topButtonHandlers.Add("Close", OnCloseClick);
            topButtonHandlers.Add("Reset", OnResetClick);
            topButtonHandlers.Add("Save", OnSaveClick);
            topButtonHandlers.Add("Delete", OnDeleteClick);
        }

        private void OnTopButtonClick(object sender, RoutedEventArgs e)
        {
            // Each top-bar button is routed by its Tag string; a button with no Tag or an unknown
            // Tag does nothing.
            string tag = (sender as Button)?.Tag as string;
            if (!string.IsNullOrEmpty(tag) && topButtonHandlers.ContainsKey(tag))
            {
                topButtonHandlers[tag]?.Invoke();
            }
        }

        private void OnSetRockerClick()
        {
            // Only one joystick may exist, so any earlier one is removed before a new one is
            // placed centred on the canvas.
            RemoveSetCtrl(FindFirstSetCtrl(BaseSetCtrl.Function.Rocker));

            var k = new BaseSetCtrl(this) { Width = 164, Height = 164 };
            k.SetFunction(BaseSetCtrl.Function.Rocker);

            AddSetCtrl(k, (canvas.ActualWidth - k.Width) / 2, (canvas.ActualHeight - k.Height) / 2);
        }

        /// <summary>
        /// Ordinary keys are not unique, so each click adds another control without removing any.
        /// </summary>
        private void OnSetButtonClick()
        {
            var k = new BaseSetCtrl(this) { Width = 70, Height = 70 };
            k.SetFunction(BaseSetCtrl.Function.Key);

            AddSetCtrl(k, (canvas.ActualWidth - k.Width) / 2, (canvas.ActualHeight - k.Height) / 2);
        }

        private void OnSetAimClick()
        {
            RemoveSetCtrl(FindFirstSetCtrl(BaseSetCtrl.Function.Aim));

            var k = new BaseSetCtrl(this) { Width = 160, Height = 160 };
            k.SetFunction(BaseSetCtrl.Function.Aim);

            AddSetCtrl(k, (canvas.ActualWidth - k.Width) / 2, (canvas.ActualHeight - k.Height) / 2);
        }

        private void OnSetFireClick()
        {
            RemoveSetCtrl(FindFirstSetCtrl(BaseSetCtrl.Function.Fire));

            var k = new BaseSetCtrl(this) { Width = 70, Height = 70 };
            k.SetFunction(BaseSetCtrl.Function.Fire);

            AddSetCtrl(k, (canvas.ActualWidth - k.Width) / 2, (canvas.ActualHeight - k.Height) / 2);
        }

        private void OnHelpClick()
        {
            new GameHelpWindow() { Owner = this }.ShowDialog();
        }

        //  关闭按钮点击
        private void OnCloseClick()
        {
            //  获取当前键位数据，比较是否有变化，如有变化则提示是否保存退出
            var curData = GetKeyboardUIData();
            // Compared against the last loaded or saved layout; with no changes editing ends
            // without asking.
            if (CompareData(curData, preLoadData?.Item1))
            {
                IsSetting = false;
            }
            else
            {
                var cr = MessageBoxWindow.Show(this,
                    L10N.Get("SaveKeyboardConfirm"),
                    L10N.Get("Save"), null,
                    MessageBoxWindow.MessageIcon.Question);

                // A null result means the dialog was cancelled, so editing continues. Both Yes and
                // No end editing, and both take the current layout as the new baseline, even
                // though No does not save it.
                if (cr != null)
                {
                    if (cr.Value)
                    {
                        Data = curData;
                        KeyboardDataSave?.Invoke(Data);
                    }

                    IsSetting = false;
                    // The baseline is reset so a later Close does not ask again about the same
                    // layout.
                    preLoadData = new Tuple<KeyboardUIData, bool>(curData, true);
                }
            }
        }

        private void OnResetClick()
        {
            var cr = MessageBoxWindow.Show(this,
                L10N.Get("RestoreKeyboardConfirm"),
                L10N.Get("Restore2"),
                null, MessageBoxWindow.MessageIcon.Question);

            // Reset does not change the canvas itself; it only raises KeyboardDataReset for the
            // handler to supply and load a new layout.
            if (cr == true)
            {
                KeyboardDataReset?.Invoke();
            }
        }

        private void OnSaveClick()
        {
            Data = GetKeyboardUIData();

            KeyboardDataSave?.Invoke(Data);

            preLoadData = new Tuple<KeyboardUIData, bool>(Data, true);

            IsSetting = false;
        }

        private void OnDeleteClick()
        {
            var cr = MessageBoxWindow.Show(this,
                L10N.Get("ClearKeyboardConfirm"),
                L10N.Get("Clear"), null,
                MessageBoxWindow.MessageIcon.Question);

            if (cr == true)
            {
                RemoveAllSetCtrls();
            }
        }

        private void canvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Updates each control's drag limits to the new canvas size and lets it rescale its
            // own bounds.
            foreach (var item in canvas.Children)
            {
                if (item is BaseSetCtrl wmc)
                {
                    SetCtrls(wmc);
                    wmc.Stretch(canvas.ActualWidth, canvas.ActualHeight);
                }
            }
        }

        private void CreateSetCtrls(KeyboardUIData data)
        {
            if (data == null)
                return;

            // Stored geometry is relative to the canvas, e.g. Left 0.25 on a 1280-wide canvas
            // gives 320.
            double sw = canvas.ActualWidth, sh = canvas.ActualHeight;

            //  加载摇杆按键
            if (data.Rocker != null)
            {
                var rockerSetCtrl = new BaseSetCtrl(this)
                {
                    Width = data.Rocker.Width * sw,
                    Height = data.Rocker.Height * sh
                };
                rockerSetCtrl.SetFunction(BaseSetCtrl.Function.Rocker);
                rockerSetCtrl.LoadData(data.Rocker);

                AddSetCtrl(rockerSetCtrl, data.Rocker.Left * sw, data.Rocker.Top * sh);
                // Loaded controls start inactive; AddSetCtrl has just selected them, and OnLoaded
                // later deselects them all.
                rockerSetCtrl.SetActive(false);
            }

            //  加载一般按键
            if (data.Keys != null && data.Keys.Count > 0)
            {
                foreach (var item in data.Keys)
                {
                    var keySetCtrl = new BaseSetCtrl(this)
                    {
                        Width = item.Width * sw,
                        Height = item.Height * sh
                    };
                    keySetCtrl.SetFunction(BaseSetCtrl.Function.Key);
                    keySetCtrl.LoadData(item);

                    AddSetCtrl(keySetCtrl, item.Left * sw, item.Top * sh);
                    keySetCtrl.SetActive(false);
                }
            }

            //  加载准心
            if (data.Aim != null)
            {
                var aimSetCtrl = new BaseSetCtrl(this)
                {
                    Width = data.Aim.Width * sw,
                    Height = data.Aim.Height * sh
                };
                aimSetCtrl.SetFunction(BaseSetCtrl.Function.Aim);
                aimSetCtrl.LoadData(data.Aim);

                AddSetCtrl(aimSetCtrl, data.Aim.Left * sw, data.Aim.Top * sh);
                aimSetCtrl.SetActive(false);
            }

            //  加载开火按键
            if (data.Fire != null)
            {
                var fireSetCtrl = new BaseSetCtrl(this)
                {
                    Width = data.Fire.Width * sw,
                    Height = data.Fire.Height * sh
                };
                fireSetCtrl.SetFunction(BaseSetCtrl.Function.Fire);
                fireSetCtrl.LoadData(data.Fire);

                AddSetCtrl(fireSetCtrl, data.Fire.Left * sw, data.Fire.Top * sh);
                fireSetCtrl.SetActive(false);
            }
        }

        /// <summary>
        /// Returns null when the canvas holds no set controls, so an empty layout and a missing
        /// layout compare as equal.
        /// </summary>
        private KeyboardUIData GetKeyboardUIData()
        {
            KeyboardUIData data = null;

            foreach (var item in canvas.Children)
            {
                if (item is BaseSetCtrl skc)
                {
                    if (data == null) data = new KeyboardUIData();

                    var baseData = skc.GetData();
                    if (baseData != null)
                    {
                        // Turns pixel geometry into fractions of the canvas, e.g. Left 320 on a
                        // 1280-wide canvas gives 0.25; a zero-sized canvas would give infinity or
                        // NaN.
                        baseData.Left = baseData.Left / canvas.ActualWidth;
                        baseData.Top = baseData.Top / canvas.ActualHeight;
                        baseData.Width = baseData.Width / canvas.ActualWidth;
                        baseData.Height = baseData.Height / canvas.ActualHeight;
                    }

                    if (skc.Func == BaseSetCtrl.Function.Rocker)
                    {
                        data.Rocker = baseData as KeyboardUIData.RockerData;
                    }
                    else if (skc.Func == BaseSetCtrl.Function.Key)
                    {
                        if (data.Keys == null) data.Keys = new List<KeyboardUIData.KeyData>();

                        if (baseData is KeyboardUIData.KeyData keyData)
                        {
                            data.Keys.Add(keyData);
                        }
                    }
                    else if (skc.Func == BaseSetCtrl.Function.Aim)
                    {
                        data.Aim = baseData as KeyboardUIData.AimData;
                    }
                    else if (skc.Func == BaseSetCtrl.Function.Fire)
                    {
                        // Fire is stored as the base data type, with no cast like Rocker and Aim.
                        data.Fire = baseData;
                    }
                }
            }

            if (data != null)
            {
                data.Opacity = KeyboardOpacity;
                data.WHRatio = Height > 0 ? Width / Height : 0;
                // MultiUseKey is not edited here and is carried over from the last Data.
                data.MultiUseKey = Data?.MultiUseKey;
            }

            return data;
        }

        private void AddSetCtrl(BaseSetCtrl bsc, double left, double top)
        {
            if (bsc != null)
            {
                canvas.Children.Add(bsc);

                bsc.CanvasParent = canvas;

                bsc.SetValue(Canvas.LeftProperty, left);
                bsc.SetValue(Canvas.TopProperty, top);

                //  有些情况下，控件需要上级控件Layout更新完成后才能处理相关功能，这里使用Loaded时触发主控件的UpdateLayout方法
                bsc.Loaded += OnSetCtrlLoaded;
                bsc.Selected += OnSetCtrlSelected;
                bsc.OnDelete += OnSetCtrlDelete;

                // Records the canvas size and the control's starting rectangle, which are the
                // reference for later Stretch calls.
                bsc.StretchContainerSize = new Size(canvas.ActualWidth, canvas.ActualHeight);
                bsc.StretchSelfBounds = new Rect(left, top, bsc.Width, bsc.Height);

                // A new control starts selected, which deselects the others through
                // OnSetCtrlSelected.
                bsc.IsSelected = true;

                SetCtrls(bsc);

                // The layout is forced before OnAdded so the control sees its final size and
                // position.
                UpdateLayout();
                bsc.OnAdded();
            }
        }

        private BaseSetCtrl FindFirstSetCtrl(BaseSetCtrl.Function func)
        {
            BaseSetCtrl result = null;
            foreach (var item in canvas.Children)
            {
                result = item as BaseSetCtrl;
                if (result != null && result.Func == func) return result;
            }
            return null;
        }

        private void DeslectAllSetCtrls()
        {
            foreach (var item in canvas.Children)
            {
                if (item is BaseSetCtrl bsc) bsc.IsSelected = false;
            }
        }

        /// <summary>
        /// Handlers are detached before removal so a removed control cannot raise events back into
        /// this window.
        /// </summary>
        private void RemoveSetCtrl(BaseSetCtrl bsc)
        {
            if (bsc != null)
            {
                bsc.Loaded -= OnSetCtrlLoaded;
                bsc.Selected -= OnSetCtrlSelected;
                bsc.OnDelete -= OnSetCtrlDelete;

                bsc.OnRemoving();

                canvas.Children.Remove(bsc);
            }
        }

        private void RemoveAllSetCtrls()
        {
            // Copied to an array first because removing from Children while enumerating it would
            // throw.
            foreach (var item in canvas.Children.Cast<UIElement>().Where(bsc => bsc is BaseSetCtrl).ToArray())
            {
                RemoveSetCtrl(item as BaseSetCtrl);
            }
        }

        private void OnSetCtrlLoaded(object sender, RoutedEventArgs e)
        {
            (sender as BaseSetCtrl)?.UpdateLayout();
        }

        private void OnSetCtrlSelected(object sender, EventArgs e)
        {
            if (sender is BaseSetCtrl)
            {
                foreach (var item in canvas.Children)
                {
                    if (item is BaseSetCtrl bsc && bsc != (sender as BaseSetCtrl))
                    {
                        bsc.IsSelected = false;
                    }
                }
            }
        }

        private void OnSetCtrlDelete(object sender, EventArgs e)
        {
            if (sender is BaseSetCtrl)
            {
                // A control deleting itself is taken off the canvas directly, without
                // RemoveSetCtrl, so its handlers stay attached and OnRemoving is not called.
                canvas.Children.Remove(sender as BaseSetCtrl);
            }
        }

        private void SetCtrls(BaseSetCtrl wmc)
        {
            wmc.MaxMoveRight = canvas.ActualWidth;
            wmc.MaxMoveBottom = canvas.ActualHeight;
        }

        //  是否显示设置状态有变化，修改布局
        private void OnIsSettingChanged()
        {
            UpdateButtonsLayout();

            if (IsSetting)
            {
                gridRoot.Background = settingBkgBrush;
                this.Opacity = 1;
            }
            else
            {
                gridRoot.Background = nosettingBkgBrush;
                this.Opacity = KeyboardOpacity;
            }

            foreach (var c in canvas.Children)
            {
                if (c is BaseSetCtrl bsc)
                {
                    bsc.SetActive(IsSetting);
                    bsc.IsSelected = false;
                }
            }

            // Outside editing the overlay lets mouse clicks through to the window below; while
            // editing it takes the clicks.
            this.SetTransparent(!IsSetting);

            IsSettingChanged?.Invoke();
        }

        //  独有按键冲突通知（设置按键UI间有冲突）
        private void KeyConflict(int key, bool v)
        {
            foreach (var c in canvas.Children)
            {
                if (c is IKeyConflictShower)
                {
                    (c as IKeyConflictShower)?.CheckShowKeyConflict(key, v);
                }
            }
        }

        /// <summary>
        /// Static, so key use counts are shared by every instance of this window and are not reset
        /// when a layout is cleared.
        /// </summary>
        private static Dictionary<int, int> keysUsingCount = new Dictionary<int, int>();

        private void UpdateButtonsLayout()
        {
            if (!IsSetting)
            {
                smallButtons11.Visibility =
                    smallButtons12.Visibility =
                        smallButtons2.Visibility =
                            largeButtons.Visibility = Visibility.Collapsed;
            }
            else if (FullscreenShow)
            {
                largeButtons.Visibility = Visibility.Visible;
                smallButtons11.Visibility =
                    smallButtons12.Visibility =
                        smallButtons2.Visibility = Visibility.Collapsed;
            }
            else
            {
                largeButtons.Visibility = Visibility.Collapsed;
                // The short button strip is used for landscape windows, and the two strips for
                // portrait ones.
                if (Width > Height)
                {
                    smallButtons2.Visibility = Visibility.Visible;
                    smallButtons11.Visibility =
                        smallButtons12.Visibility = Visibility.Collapsed;
                }
                else
                {
                    smallButtons11.Visibility = Visibility.Visible;
                    smallButtons12.Visibility = Visibility.Visible;
                    smallButtons2.Visibility = Visibility.Collapsed;
                }
            }
        }

        //  比较两个键位设置数据是否相同
        private static bool CompareData(KeyboardUIData data1, KeyboardUIData data2)
        {
            if (data1 != null && data2 != null)
            {
                // Only the null-against-non-null case is checked explicitly; non-null against null
                // is left to Equals.
                if ((data1.Rocker == null && data2.Rocker != null) ||
                    (data1.Rocker != null && !data1.Rocker.Equals(data2.Rocker)))
                {
                    return false;
                }

                if ((data1.Aim == null && data2.Aim != null) ||
                    (data1.Aim != null && !data1.Aim.Equals(data2.Aim)))
                {
                    return false;
                }

                if ((data1.Fire == null && data2.Fire != null) ||
                    (data1.Fire != null && !data1.Fire.Equals(data2.Fire)))
                {
                    return false;
                }

                if ((data1.Keys != null && data2.Keys == null) ||
                    (data1.Keys == null && data2.Keys != null))
                {
                    return false;
                }

                if (data1.Keys != null && data2.Keys != null)
                {
                    if (data1.Keys.Count != data2.Keys.Count)
                    {
                        return false;
                    }

                    foreach (var item in data1.Keys)
                    {
                        int i = 0;
                        for (; i < data2.Keys.Count && !item.Equals(data2.Keys[i]); i++)
                        { }

                        if (i == data2.Keys.Count)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }

            // Two null layouts count as the same; one null and one not counts as different.
            return data1 == null && data2 == null;
        }
    }
}
