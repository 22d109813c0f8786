/*
 * Extension methods that run a delegate on a control's UI thread and name the kind of form a
 * control sits on. Both invoke helpers do nothing for a disposed control, run the delegate inline
 * when already on the UI thread, and swallow any exception they see.
 */
using Zenvitor.ZenbeVex.BaseForms;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public static class ControlExtensions
    {
        static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ControlExtensions));

        public static void SafeInvokeCallback(this Control ctrl, MethodInvoker callback)
        {
            if (ctrl.IsDisposed) return;
            try
            {
                if (ctrl.InvokeRequired)
                {
                    ctrl.Invoke(callback);
                }
                else
                {
                    callback();
                }
            }
            catch { }
        }

        public static void SafeBeginInvokeCallback(this Control ctrl, MethodInvoker callback)
        {
            if (ctrl.IsDisposed) return;
            try
            {
                if (ctrl.InvokeRequired)
                {
                    // BeginInvoke returns at once, so an exception the callback throws later on
                    // the UI thread is not caught here.
                    ctrl.BeginInvoke(callback);
                }
                else
                {
                    callback.Invoke();
                }
            }
            catch { }
        }

        public static string GetOwnerFormType(this Control ctrl)
        {
            // FindForm gives null for a control that is not on a form, and null fails both type
            // checks, giving the empty string.
            var form = ctrl.FindForm();
            if (form is AndroidMirrorContentForm) return "android";
            if (form is AppleMirrorContentForm) return "ios";
            return "";
        }
    }
}
