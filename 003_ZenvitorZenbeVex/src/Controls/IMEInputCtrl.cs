/*
 * A Panel that turns Windows keyboard and IME messages into events. On handle creation it fetches
 * the window's input context and associates it whenever the IME is activated. It places the
 * composition window at the control's centre and reads the finished IME result string on
 * WM_IME_CHAR. MonitorInput decides whether character and string events are raised, and
 * UseImeInput chooses between filtered key-up events (KeyInputed) and raw down/up events
 * (KeyDownEx, KeyUpEx). Exceptions thrown by handlers of the char, string and KeyInputed events
 * are logged at debug level and swallowed.
 */
using log4net;
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Zenvitor.ZenbeVex.Controls
{
    [DefaultEvent("StringInputed")]
    public partial class IMEInputCtrl : Panel, ISupportInitialize
    {
        /// <summary>
        /// Win32 virtual-key codes; WndProc compares WM_KEYUP's wParam against VK_BACK, VK_RETURN
        /// and VK_SPACE.
        /// </summary>
        private const int VK_BACK = 0x08;
        private const int VK_RETURN = 0x0D;
        private const int VK_SHIFT = 0x10;
        private const int VK_CONTROL = 0x11;
        private const int VK_MENU = 0x12;
        private const int VK_SPACE = 0x20;
        private const int VK_DELETE = 0x2E;
        private const int VK_LEFT = 0x25;
        private const int VK_UP = 0x26;
        private const int VK_RIGHT = 0x27;
        private const int VK_DOWN = 0x28;
        private const int VK_HOME = 0x24;
        private const int VK_END = 0x23;
        private const int VK_INSERT = 0x2D;
        private const int VK_F3 = 0x72;
        private const int VK_F4 = 0x73;
        private const int CFS_DEFAULT = 0;
        private const int CFS_RECT = 1;
        private const int CFS_POINT = 2;
        private const int CFS_FORCE_POSITION = 0x0020;

        /// <summary>
        /// Window message ids that WndProc's switch reacts to.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;
        private const int WM_SYSKEYUP = 0x105;
        private const int WM_KEYUP = 0x101;
        private const int WM_CHAR = 0x102;
        private const int WM_IME_CHAR = 0x286;
        private const int WM_IME_SETCONTEXT = 0x281;
        private const int WM_IME_COMPOSITION = 0x10F;
        private const int PM_REMOVE = 0x1;

        /// <summary>
        /// Index values for ImmGetCompositionString; GCS_RESULTSTR selects the finished result
        /// string rather than the text still being composed.
        /// </summary>
        private const int GCS_COMPSTR = 0x0008;
        private const int GCS_RESULTSTR = 0x0800;

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public RECT(int left, int top, int right, int bottom)
            {
                this.Left = left;
                this.Top = top;
                this.Right = right;
                this.Bottom = bottom;
            }

            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public POINT(int x, int y)
            {
                this.X = x;
                this.Y = y;
            }

            public int X;
            public int Y;
        }
        /// <summary>
        /// Sequential layout matches the Win32 COMPOSITIONFORM so it can be passed by ref to
        /// ImmSetCompositionWindow; it nests the POINT and RECT above in the same order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct COMPOSITIONFORM
        {
            public uint dwStyle;
            public POINT ptCurrentPos;
            public RECT rcArea;
        }
        /// <summary>
        /// IMM32 functions for getting, associating and releasing the input context and for reading
        /// and placing its composition string.
        /// </summary>
        [DllImport("Imm32.dll")]
        private static extern IntPtr ImmGetContext(IntPtr hWnd);
        [DllImport("Imm32.dll")]
        private static extern IntPtr ImmAssociateContext(IntPtr hWnd, IntPtr hIMC);

        [DllImport("imm32.dll")]
        private static extern int ImmGetCompositionString(IntPtr hIMC, int dwIndex, System.Text.StringBuilder lPBuf, int dwBufLen);
        [DllImport("imm32.dll")]
        private static extern int ImmSetCompositionWindow(IntPtr hIMC, ref COMPOSITIONFORM form);
        [DllImport("imm32.dll")]
        private static extern int ImmReleaseContext(IntPtr hWnd, IntPtr hIMC);

        #region ISupportInitialize 成员

        /// <summary>
        /// Both methods are empty, so designer initialization defers nothing.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        #endregion

        /// <summary>
        /// Gates only WM_CHAR and WM_IME_CHAR; it defaults to false, so no char or string events
        /// are raised until it is set.
        /// </summary>
        public bool MonitorInput { get; set; }
        /// <summary>
        /// Every event starts with an empty handler, so WndProc and the On* methods invoke them
        /// without a null check.
        /// </summary>
        public event IMEInputCtrl.KeyInputedHandler KeyInputed = (int a) => {};
        public event IMEInputCtrl.CharInputedHandler CharInputed = (char a) => {};
        public event IMEInputCtrl.StringInputedHandler StringInputed = (string a) => {};
        public event IMEInputCtrl.KeyInputedHandler KeyDownEx = (int a) => {};
        public event IMEInputCtrl.KeyInputedHandler KeyUpEx = (int a) => {};
        /// <summary>
        /// When true, key-ups go through the filtered KeyInputed path; when false, only KeyDownEx
        /// and KeyUpEx are raised, with the raw virtual-key code.
        /// </summary>
        public bool UseImeInput { get; set; } = true;

        public delegate void KeyInputedHandler(int virualKey);
        public delegate void CharInputedHandler(char ch);
        public delegate void StringInputedHandler(string str);

        private ILog log = LogManager.GetLogger(typeof(IMEInputCtrl));
        public IMEInputCtrl()
        {
            InitializeComponent();
            // The window handle is created inside the constructor, which fetches the input context.
            IntPtr handle = this.Handle;
            if (hImc == IntPtr.Zero) hImc = ImmGetContext(handle);
            // Uses OnHalf when AppSettings.Language equals "ChineseSimplified" and On for any
            // other value.
            this.ImeMode = AppSettings.Language == "ChineseSimplified" ? ImeMode.OnHalf : ImeMode.On;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Taking focus on click routes keyboard and IME messages to this window.
            Focus();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // A recreated handle gets a fresh context, because OnHandleDestroyed reset hImc to
            // zero.
            if (hImc == IntPtr.Zero) hImc = ImmGetContext(this.Handle);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The context is released before base runs, while Handle still refers to the window it
            // was obtained for.
            if (hImc != IntPtr.Zero)
            {
                ImmReleaseContext(this.Handle, hImc);
                hImc = IntPtr.Zero;
            }
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Input context shared by the handle lifecycle methods and WndProc; zero means none is
        /// held, and every IME call is skipped then.
        /// </summary>
        IntPtr hImc = IntPtr.Zero;
        protected override void WndProc(ref Message m)
        {
            // Default processing runs first, and the cases below only add event dispatch
            // afterwards.
            base.WndProc(ref m);
            /* 这里开始处理IME消息 */
            switch (m.Msg)
            {
                case WM_IME_SETCONTEXT:
                    IntPtr i = m.WParam;
                    // A WParam of 1 marks activation; only then is the stored context
                    // re-associated with this window.
                    if (i.ToInt32() == 1 && hImc != IntPtr.Zero)
                    {
                        /* WM_IMESETCONTEXT to active the IME
                         * WParam is TRUE */
                        ImmAssociateContext(this.Handle, hImc);
                    }
                    return;
                case WM_IME_COMPOSITION:
                    if (hImc != IntPtr.Zero)
                    {
                        COMPOSITIONFORM cf = new COMPOSITIONFORM();
                        // The composition window is forced to the control's centre, so a 200×100
                        // control gives (100, 50).
                        cf.dwStyle = CFS_FORCE_POSITION;
                        int l = Width / 2;
                        int t = Height / 2;
                        cf.ptCurrentPos = new POINT(l, t);
                        ImmSetCompositionWindow(hImc, ref cf);
                    }
                    return;
                case WM_CHAR:
                    if (MonitorInput)
                    {
                        // The modifier bits lie above the low 16 bits, so the char cast keeps just
                        // wParam: 0x41 with Shift gives KeyData 0x10041 and ch 'A'.
                        KeyEventArgs k = new KeyEventArgs((Keys)m.WParam | Control.ModifierKeys);
                        char ch = (char)(int)k.KeyData;
                        // Control characters and DEL, such as backspace (8), go to CharInputed;
                        // printable ones are raised as one-character strings.
                        if ((ch < 32) || (ch == 127))
                        {
                            OnNewCharInputed(ch);
                        }
                        else
                        {
                            OnNewStringInputed(ch.ToString());
                        }
                    }
                    return;
                case WM_IME_CHAR: /* IME change on client */
                    if (MonitorInput)
                    {
                        IntPtr j = m.WParam;
                        // The result string is read only when WParam equals 1.
                        if (j.ToInt32() == 1)
                        {
                            // The buffer size is derived from the result string's length plus 2,
                            // and the StringBuilder is presized to it.
                            int size = ImmGetCompositionString(hImc, GCS_RESULTSTR, null, 0) + 2;
                            StringBuilder sb = new StringBuilder(size);
                            // This second call fills sb; the first call, made with a null buffer,
                            // returned only the length.
                            ImmGetCompositionString(hImc, GCS_RESULTSTR, sb, size);
                            OnNewStringInputed(sb.ToString());
                        }
                    }
                    return;
                case WM_KEYDOWN:
                    {
                        if (!UseImeInput)
                        {
                            // Raw key events are invoked directly, without the logging try/catch
                            // used by the On* helpers.
                            KeyDownEx((int)m.WParam);
                        }
                    }
                    return;
                case WM_KEYUP:
                    {
                        int wParam = (int)m.WParam;
                        if(!UseImeInput)
                        {
                            KeyUpEx((int)m.WParam);
                            return;
                        }

                        // With IME input on, key-downs raise nothing, and key-ups are filtered
                        // here instead.
                        switch (wParam)
                        {
                            case VK_BACK:
                            case VK_RETURN:
                            case VK_SPACE:
                                break;
                            default:
                                // VK_LEFT (37) or F3 (114) raises KeyInputed, while '7' (55) or
                                // 'A' (65) does not; back, return and space never do.
                                if (wParam < 48 || wParam > 90) //数字与字母按键抬起，不触发按键
                                {
                                    OnKeyInputed((int)m.WParam);
                                }
                                break;
                        }
                    }
                    return;
                case WM_SYSKEYDOWN:
                    {
                        int wParam = (int)m.WParam;
                        if (!UseImeInput)
                        {
                            KeyDownEx(wParam);
                        }
                    }
                    return;
                case WM_SYSKEYUP:
                    {
                        int wParam = (int)m.WParam;
                        if (!UseImeInput)
                        {
                            KeyUpEx(wParam);
                        }
                    }
                    return;
            }
        }

        /// <summary>
        /// Checks UseImeInput again, then logs and swallows any handler exception so message
        /// processing continues.
        /// </summary>
        private void OnKeyInputed(int vk)
        {
            try
            {
                log.DebugFormat("Key inputed: {0}.", vk);
                if(UseImeInput)
                {
                    KeyInputed(vk);
                }
            }
            catch (Exception ex)
            {
                log.DebugFormat("Key inputed handle error: {0}, {1}.", vk, ex.Message);
            }
        }

        /// <summary>
        /// Raises CharInputed for control characters, with the same logging and exception handling
        /// as OnKeyInputed.
        /// </summary>
        private void OnNewCharInputed(char ch)
        {
            try
            {
                log.DebugFormat("Char inputed: {0}.", ch);
                CharInputed(ch);
            }
            catch (Exception ex)
            {
                log.DebugFormat("Char inputed handle error: {0}, {1}.", ch, ex.Message);
            }
        }

        private void OnNewStringInputed(string str)
        {
            // Null or empty strings, such as an empty IME result, raise no event.
            if (!string.IsNullOrEmpty(str))
            {
                try
                {
                    log.DebugFormat("String inputed: {0}.", str);
                    StringInputed(str);
                }
                catch (Exception ex)
                {
                    log.DebugFormat("String inputed handle error: {0}, {1}.", str, ex.Message);
                }
            }
        }
    }
}
