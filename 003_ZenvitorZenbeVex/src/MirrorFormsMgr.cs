/*
 * Owns every mirror window and keeps them in a concurrent map keyed by session ID. The key
 * ulong.MaxValue marks the one "free" window that is not yet bound to a session. The GetMirrorForm
 * overloads reuse a free window of the requested type, closing idle windows of the wrong type, or
 * create a new window and hook its closing, closed and size-updated events back into this class. A
 * closing window leaves the map at once. Closed and size events, and newly shown windows, run
 * AutoLayout, which either tiles every window into the fullscreen layout form or spreads the
 * windows side by side. Two flags stop layout from triggering itself through the size events it
 * causes.
 */
using Zenvitor.ZenbeVex.Mirror;
using Zenvitor.ZenbeVex.WebConnect;
using log4net;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public static class MirrorFormsMgr
    {
        /// <summary>
        /// Upper bound on open windows, enforced by CanShowMore only when the MirrorBoth operation
        /// is authorised.
        /// </summary>
        public const int MAX_WINDOW_NUM = 4;

        /// <summary>
        /// One entry per key, so the map holds at most one free window under ulong.MaxValue.
        /// ResetToFreeForm and GetMirrorForm move a window between keys by removing it and
        /// re-adding it.
        /// </summary>
        private static ConcurrentDictionary<ulong, MirrorForm> sessionFromMap = new ConcurrentDictionary<ulong, MirrorForm>();

        private static ILog log = LogManager.GetLogger(typeof(MirrorFormsMgr));
        /// <summary>
        /// Windows created later take this value; SetTopmost(bool) updates it.
        /// </summary>
        private static bool topmostShow = AppSettings.Topmost;
        /// <summary>
        /// Set while OnMirrorFormClosed resizes the remaining windows, so each resize does not
        /// start its own layout pass.
        /// </summary>
        private static bool autoLayoutSuspended = false;
        /// <summary>
        /// Re-entrancy guard for AutoLayout, which is also read by OnMirrorFormSizeUpdatedForShow.
        /// </summary>
        private static bool autoLayouting = false;

        #region Public Methods / Properties

        /// <summary>
        /// Returned copy of existent forms ordered by creation time.
        /// </summary>
        public static MirrorForm[] FormList
        {
            get
            {
                // Copies the values into a separate array, so callers can close windows, and so
                // change the map, while they loop over the result.
                var ret = new System.Collections.Generic.List<MirrorForm>();
                foreach (MirrorForm forSessionForm in sessionFromMap.Values)
                {
                    ret.Add(forSessionForm);
                }
                return ret.OrderBy<MirrorForm, int>(frm => frm.CreateTime).ToArray();
            }
        }

        public static int Count { get => sessionFromMap.Count; }

        /// <summary>
        /// With MirrorBoth authorisation, more windows are allowed while fewer than MAX_WINDOW_NUM
        /// exist. Without it, authFailed is set, and at most one window may exist. That window must
        /// be the free one with no controlled device, so it can be reused. Example: a single window
        /// bound to session 42 gives false.
        /// </summary>
        public static bool CanShowMore(out bool authFailed)
        {
            authFailed = false;
            if (RegisterMgr.CheckOperAuthoried(AuthoriedOper.MirrorBoth))
            {
                return sessionFromMap.Count < MAX_WINDOW_NUM;
            }
            authFailed = true;
            MirrorForm[] forms = FormList;
            if (forms.Length < 1)
            {
                return true;
            }
            if (forms.Length > 1)
            {
                return false;
            }
            MirrorForm form = forms[0];
            MirrorContentForm contentForm = form.ContentForm;
            return form.FormSessionID == ulong.MaxValue && contentForm != null && contentForm.CurControlDevice == null;
        }

        public static bool AnyFullscreened
        {
            get
            {
                foreach (var pair in sessionFromMap)
                {
                    if (pair.Value.Fullscreened)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public static MirrorFormType LastFormType
        {
            get
            {
                // The newest window by CreateTime decides the type. With no windows the result is
                // Android.
                var forms = FormList;
                if (forms.Length > 0 && forms[forms.Length - 1] is AppleMirrorForm)
                {
                    return MirrorFormType.iOS;
                }
                return MirrorFormType.Android; 
            }
        }

        /// <summary>
        /// 获取可用的窗口。如果没有能用的窗口，会新建。如果没有可用的Session，需要设置WaitSessionID,否则不能显示
        /// </summary>
        public static MirrorForm GetMirrorForm(MirrorFormType sftype, string waitSessionID)
        {
            // try to find an existent form that is not occupied by any normal session
            foreach (var formInExist in FormList)
            {
                // Skips windows already bound to a session and windows already waiting for another
                // wait ID.
                if (formInExist.FormSessionID != ulong.MaxValue || !string.IsNullOrEmpty(formInExist.WaitSessionID))
                {
                    continue;
                }
                // A window still showing a controlled device is left alone, even when it is free.
                if (formInExist.ContentForm?.CurControlDevice != null)
                {
                    continue;
                }
                if (IsSameType(formInExist, sftype))
                {
                    formInExist.WaitSessionID = waitSessionID;
                    return formInExist;
                }
                else
                {
                    // An idle free window of the other type is closed rather than reused, so a new
                    // window of the right type can take the free slot.
                    formInExist.DoClose();
                }
            }

            // create new MirrorForm for session
            var newForm = sftype == MirrorFormType.iOS ? (MirrorForm)new AppleMirrorForm() : (MirrorForm)new AndroidMirrorForm();
            newForm.WaitSessionID = waitSessionID;
            // The first window opens centred. Later windows start at a manual position that
            // AutoLayout then sets.
            newForm.StartPosition = FormList.Length > 0 ? FormStartPosition.Manual : FormStartPosition.CenterScreen;
            newForm.TopMost = topmostShow;
            // These handlers tie the window's lifetime and size changes back to the map and to the
            // layout code.
            newForm.FormClosingBegin += new EventHandler(OnMirrorFormClosingBegin);
            newForm.FormClosed += new FormClosedEventHandler(OnMirrorFormClosed);
            newForm.SizeUpdatedForShow += new EventHandler(OnMirrorFormSizeUpdatedForShow);
            MirrorForm nullForm;
            // Replaces any existing free-window entry, so the map keeps a single ulong.MaxValue
            // slot. The replaced window is closed unless it still controls a device.
            if (sessionFromMap.TryRemove(ulong.MaxValue, out nullForm) && nullForm != null
                && nullForm.ContentForm?.CurControlDevice == null)
            {
                nullForm.DoClose();
            }
            // The new window now owns the free slot and carries the wait ID until a real session
            // binds it.
            sessionFromMap.TryAdd(ulong.MaxValue, newForm);
            log.DebugFormat("Create new mirror form wait for session {0}.", waitSessionID);
            return newForm;
        }

        /// <summary>
        /// 获取可用的窗口，优先获取之前的已经链接过但已经没有在使用的窗口。如果没有能用的窗口，会新建。不管该 sessionID 是否有可用窗口，只要指定类型是可用的，都会分配一个窗口
        /// </summary>
        public static MirrorForm GetMirrorForm(MirrorFormType sftype, ulong sessionID)
        {
            // A window already bound to this session is returned when its type matches. On a
            // mismatch the free-window search and creation below still run.
            if (sessionFromMap.ContainsKey(sessionID))
            {
                var frm = sessionFromMap[sessionID];
                if (IsSameType(frm, sftype))
                {
                    return frm;
                }
            }

            // try to find an existent free form
            foreach (var formInExist in FormList)
            {
                // Only the free window is a candidate for reuse here.
                if (formInExist.FormSessionID != ulong.MaxValue)
                {
                    continue;
                }

                bool keepForm = false;

                var deviceInfo = formInExist.ContentForm?.CurControlDevice;
                if (deviceInfo != null)
                {
                    // A free window that still controls a device is reused only when that device's
                    // IP and port map to this session ID. A reconnecting device therefore gets its
                    // old window back.
                    keepForm = WebMiraData.IPAddressPortToUlong(deviceInfo.IP, deviceInfo.Port) == sessionID;
                }
                else
                {
                    // With no device attached, any free window of the requested type can be
                    // reused.
                    keepForm = IsSameType(formInExist, sftype);
                }

                if (keepForm)
                {
                    log.DebugFormat("Using free mirror form for session {0}.", sessionID);
                    // Rebinds the window: its session ID changes and its map entry moves from the
                    // free key to the session key.
                    formInExist.FormSessionID = sessionID;
                    MirrorForm nullForm;
                    sessionFromMap.TryRemove(ulong.MaxValue, out nullForm);
                    sessionFromMap.TryAdd(sessionID, formInExist);
                    return formInExist;
                }
                else
                {
                    // Unmatched windows that still hold a device stay open; idle ones of the wrong
                    // type are closed.
                    if (deviceInfo == null)
                    {
                        formInExist.DoClose();
                    }
                }
            }

            // create new MirrorForm for session
            var newForm = sftype == MirrorFormType.iOS ? (MirrorForm)new AppleMirrorForm() : (MirrorForm)new AndroidMirrorForm();
            newForm.FormSessionID = sessionID;
            // 出现窗口的位置优化：第一个窗口居中，其后只要还有窗口就手动指定位置，由自动布局来排布。
            newForm.StartPosition = sessionFromMap.Count > 0 ? FormStartPosition.Manual : FormStartPosition.CenterScreen;
            newForm.TopMost = topmostShow;
            newForm.FormClosingBegin += new EventHandler(OnMirrorFormClosingBegin);
            newForm.FormClosed += new FormClosedEventHandler(OnMirrorFormClosed);
            newForm.SizeUpdatedForShow += new EventHandler(OnMirrorFormSizeUpdatedForShow);
            // Unlike the wait-ID overload, the new window is registered under its session ID, not
            // the free key.
            sessionFromMap.TryAdd(sessionID, newForm);
            log.DebugFormat("Create new mirror form for session {0}.", sessionID);
            return newForm;
        }

        public static MirrorForm GetExistMirrorForm(MirrorFormType sftype)
        {
            // Returns the oldest window of the requested type, or null when there is none.
            foreach (var frm in FormList)
            {
                if (sftype == MirrorFormType.iOS && frm is AppleMirrorForm)
                {
                    return frm;
                }
                else if (sftype == MirrorFormType.Android && frm is AndroidMirrorForm)
                {
                    return frm;
                }
            }
            return null;
        }

        public static MirrorForm GetExistMirrorForm(ulong sessionID)
        {
            // Returns null when no window is registered under this session ID.
            if (!sessionFromMap.ContainsKey(sessionID))
            {
                return null;
            }
            return sessionFromMap[sessionID];
        }

        public static void ResetToFreeForm(MirrorForm mirrorForm)
        {
            // Does nothing when a free window already exists, which keeps the map at one free
            // entry.
            if (mirrorForm == null || sessionFromMap.ContainsKey(ulong.MaxValue))
            {
                return;
            }
            MirrorForm removed;
            // The window is removed under its current session key, its IDs are cleared, and it is
            // re-registered as the free window.
            sessionFromMap.TryRemove(mirrorForm.FormSessionID, out removed);
            mirrorForm.FormSessionID = ulong.MaxValue;
            mirrorForm.WaitSessionID = "";
            sessionFromMap.TryAdd(ulong.MaxValue, mirrorForm);
        }

        public static bool IsTheOnlyForm(MirrorForm mirrorForm)
        {
            // Checks that the map holds one entry and that its key is this window's session ID; it
            // does not compare the window itself.
            return mirrorForm != null && sessionFromMap.Count == 1 && sessionFromMap.ContainsKey(mirrorForm.FormSessionID);
        }

        public static MirrorForm GetRemoteMirrorForm()
        {
            // The earliest-created window flagged as remote, or null.
            return FormList.FirstOrDefault<MirrorForm>(frm => frm.IsRemote);
        }

        public static MirrorForm GetPPTMirrorForm()
        {
            // The earliest-created window flagged as PPT, or null.
            return FormList.FirstOrDefault<MirrorForm>(frm => frm.IsPPT);
        }

        public static void ShowAll()
        {
            foreach (var form in FormList)
            {
                form.ShowOnScreen(true, true);
            }
        }

        public static void HideAll()
        {
            foreach (var form in FormList)
            {
                form.Hide();
            }
        }

        /// <summary>
        /// The Boss hotkey: when any window is in simple mode every window leaves it, otherwise
        /// every connected window enters it.
        /// </summary>
        public static void ChangeSimpleMode()
        {
            var forms = FormList;
            // Toggles for all windows together: if any window has simple mode on, all turn it off;
            // otherwise all turn it on.
            bool enable = !forms.Any(frm => frm.SimpleModeEnable);
            foreach (var form in forms)
            {
                form.ChangeSimpleMode(enable);
            }
        }

        public static void CloseAll()
        {
            // Loops over a snapshot, because closing windows removes them from the map.
            foreach (var form in FormList)
            {
                form.DoClose();
            }
        }

        public static void SetTopmost(bool topmost)
        {
            // Stored first, so windows created later also get the new setting.
            topmostShow = topmost;
            foreach (var form in FormList)
            {
                form.SetTopmost(topmostShow);
            }
        }

        public static void SetTopmost(bool topmost, ulong sessionID)
        {
            // Only the first window bound to the session is changed.
            foreach (var form in FormList)
            {
                if (form.FormSessionID == sessionID)
                {
                    form.SetTopmost(topmost);
                    return;
                }
            }
        }

        public static void AutoLayout()
        {
            // Drops nested calls, such as those from size events raised by the layout itself. The
            // finally block clears the flag even if the layout throws.
            if (autoLayouting)
            {
                return;
            }
            autoLayouting = true;
            try
            {
                DoAutoLayout();
            }
            finally
            {
                autoLayouting = false;
            }
        }

        public static void ExitFullscreenLayout()
        {
            // Undoes the fullscreen grid: content is resumed, which pairs with SuspendContent in
            // DoAutoLayout, and the window shells are shown again before the container is hidden.
            foreach (var form in FormList)
            {
                form.Fullscreened = false;
                form.ResumeContent();
                form.Visible = true;
            }
            FullscreenLayoutForm.Instance.Visible = false;
            // Goes through AutoLayout so the autoLayouting guard applies.
            AutoLayout();
        }

        public static void StartWaitSeesion(string deviceName, string channelIpPort, string type)
        {
            // Without a channel there is nothing to wait for.
            if (string.IsNullOrEmpty(channelIpPort))
            {
                return;
            }

            MirrorFormType? formType = null;
            string ssid = null;
            int downloadType = 0;

            // The type string selects the window type, the wait-ID prefix and the download type
            // passed to ShowWaitingConnect. Any other string leaves ssid null, so no window is
            // made. Example: "AppleVnc" with channel "x" waits for "AppleVnc-x" in an iOS window
            // with download type 1.
            switch (type)
            {
                case "Amcast":
                    formType = MirrorFormType.Android;
                    ssid = "Amcast-" + channelIpPort;
                    downloadType = 0;
                    break;
                case "AndroidVnc":
                    formType = MirrorFormType.Android;
                    ssid = "AndroidVnc-" + channelIpPort;
                    downloadType = 1;
                    break;
                case "AppleVnc":
                    formType = MirrorFormType.iOS;
                    ssid = "AppleVnc-" + channelIpPort;
                    downloadType = 1;
                    break;
            }

            if (!string.IsNullOrEmpty(ssid))
            {
                var form = MirrorFormsMgr.GetMirrorForm(formType.Value, ssid);
                if (form != null)
                {
                    ShowNewMirrorForm(form);
                    form.WaitSessionID = ssid;
                    form.ContentForm?.ShowWaitingConnect(deviceName, downloadType);
                }
            }
        }

        public static void CancelWaitSession(string channelIpPort, string type)
        {
            if (string.IsNullOrEmpty(channelIpPort))
            {
                return;
            }
            // Builds the wait ID in the same "<type>-<channel>" form as StartWaitSeesion, so type
            // must be one of the same strings to find the window.
            var ssid = type + "-" + channelIpPort;
            var form = MirrorFormsMgr.FormList.FirstOrDefault<MirrorForm>(f => f.WaitSessionID == ssid);
            form?.ClearWaitSession();
        }

        public static void ShowNewMirrorForm(MirrorForm frm)
        {
            if (frm == null)
            {
                return;
            }
            // While any window is fullscreen the new window is shown without running a layout, so
            // the fullscreen arrangement stays as it is.
            if (MirrorFormsMgr.AnyFullscreened)
            {
                // 不影响已经全屏的窗口
                frm.ShowOnScreen(false, false);
                return;
            }
            // Laying out before showing places the new window with the others before it appears.
            MirrorFormsMgr.AutoLayout();
            frm.ShowOnScreen(true, true);
        }

        #endregion

        /// <summary>
        /// 重新排布当前所有投屏窗口的位置
        /// </summary>
        private static void DoAutoLayout()
        {
            var forms = FormList;

            // With no windows there is nothing to lay out.
            if (forms.Length == 0)
            {
                return;
            }

            if (forms.Length > 1)
            {
                // The fullscreen grid is used only when there are at least two windows, at least
                // one is fullscreen, and every window has a content form. Other cases fall through
                // to the checks below.
                if (forms.Any(f => f.Fullscreened))
                {
                    if (!forms.Any(f => f.ContentForm == null))
                    {
                        // full screen mode
                        FullscreenLayoutForm.ShowForm();
                        // The layout form returns one rectangle per content size; the loops stop
                        // at the shorter of the two arrays.
                        var rects = FullscreenLayoutForm.GetChildrenBounds(forms.Select<MirrorForm, Size>(f => f.ContentForm.ShowScreenSize).ToArray());
                        for (int i = 0; i < forms.Length && i < rects.Length; i++)
                        {
                            // Each content form moves into the fullscreen container as an owned
                            // window at its rectangle, and its own shell is hidden.
                            forms[i].SuspendContent();
                            forms[i].ContentForm.Owner = FullscreenLayoutForm.Instance;
                            forms[i].ContentForm.SetBounds(rects[i].X, rects[i].Y, rects[i].Width, rects[i].Height);
                            forms[i].Visible = false;
                            forms[i].TopMost = FullscreenLayoutForm.Instance.TopMost;
                        }
                        // The container's topmost flag is turned off while it and then each
                        // content form, in creation order, are activated, and turned on again at
                        // the end.
                        FullscreenLayoutForm.Instance.TopMost = false;
                        FullscreenLayoutForm.Instance.Activate();
                        for (int i = 0; i < forms.Length && i < rects.Length; i++)
                        {
                            forms[i].ContentForm.Activate();
                        }
                        FullscreenLayoutForm.Instance.TopMost = true;
                        return;
                    }
                }
            }

            // LayoutFullscreen has an empty body, so fullscreen cases that reach it leave the
            // windows where they are.
            if (forms.Any(frm => frm.Fullscreened))
            {
                LayoutFullscreen();
            }
            else
            {
                LayoutNotFullscreen();
            }
        }

        private static void LayoutFullscreen()
        {
        }

        private static void LayoutNotFullscreen()
        {
            var forms = FormList;

            // Several windows are laid out across the union of all screens; a single window uses
            // the screen that contains it.
            Rectangle _layoutScreenBounds = forms.Length > 1 ? ScreenHelper.GetAllScreenBounds() : ScreenHelper.GetControlInsideScreenBounds(forms[0], false);

            if (forms.Length == 1)
            {
                MirrorForm frm = forms[0];
                log.DebugFormat("Screen bounds: {0}.", _layoutScreenBounds.ToString());
                log.DebugFormat("Form bounds before set : {0}.", frm.Bounds.ToString());
                // Centres the single window. Example: screen left 0 and width 1920 with a 400-wide
                // window gives x = 760.
                frm.Location = new Point(_layoutScreenBounds.Left + (_layoutScreenBounds.Width - frm.Width) / 2, _layoutScreenBounds.Top + (_layoutScreenBounds.Height - frm.Height) / 2);
                log.DebugFormat("Form bounds after set : {0}.", frm.Bounds.ToString());
                return;
            }

            // A DPI-scaled gap of 88 is reserved per window. Manually resized windows keep their
            // own width, and the rest of the width goes to the others.
            int spaceDist = DpiHelper.GetScaledValue(88, ScaleXY.X);
            int remainedWidth = _layoutScreenBounds.Width - spaceDist * forms.Length;
            int totalBestWidth = 0;
            int[] bestWidthDict = new int[forms.Length];
            for (int i = 0; i < forms.Length; i++)
            {
                MirrorForm frm = forms[i];
                // A window that is manually resized and not minimised keeps its width; every other
                // window uses its calculated best width.
                bestWidthDict[i] = (frm.WindowState != FormWindowState.Minimized && frm.ManualResized) ? frm.Width : frm.CalcBestSize().Width;
                if (frm.ManualResized)
                {
                    remainedWidth -= frm.Width;
                }
                else
                {
                    totalBestWidth += bestWidthDict[i];
                }
            }
            int[] nextWidthDict = new int[forms.Length];
            for (int i = 0; i < forms.Length; i++)
            {
                MirrorForm frm = forms[i];
                if (frm.ManualResized)
                {
                    nextWidthDict[i] = frm.Width;
                }
                else
                {
                    // Remaining width is shared in proportion to the best widths. Example: width
                    // 1920, two gaps of 88 and best widths 600 and 300 leave 1744, which splits as
                    // 1162 and 581.
                    float ratio = (float)bestWidthDict[i] / totalBestWidth;
                    nextWidthDict[i] = (int)(remainedWidth * ratio);
                }
            }
            // Windows are centred vertically on the middle line of the layout area.
            int top = _layoutScreenBounds.Top + _layoutScreenBounds.Height / 2;
            int left = _layoutScreenBounds.Left + 1;
            for (int i = 0; i < forms.Length; i++)
            {
                MirrorForm frm = forms[i];
                if (frm.WindowState != FormWindowState.Minimized)
                {
                    try
                    {
                        // A window narrower than its best width grows back to its show size when
                        // that size fits in its slot.
                        if (frm.Width < bestWidthDict[i] && bestWidthDict[i] <= nextWidthDict[i] && !frm.ManualResized)
                        {
                            frm.UpdateForShowSize();
                        }
                        // A window wider than its slot is shrunk to fit, with the full area height
                        // as the limit.
                        if (frm.Width > nextWidthDict[i] && !frm.ManualResized)
                        {
                            frm.ResizeForMaxWidth(new Size(nextWidthDict[i], _layoutScreenBounds.Height));
                        }
                    }
                    catch (Exception ex)
                    {
                        log.ErrorFormat("Error in resize: {0}.", ex.Message);
                    }
                    // Each window is centred in its slot, and the next slot starts one gap further
                    // right. Minimised windows take no slot.
                    frm.Location = new Point(left + (nextWidthDict[i] - frm.Width) / 2, top - frm.Height / 2);
                    left = left + nextWidthDict[i] + spaceDist;
                }
            }
        }

        /// <summary>
        /// 当MirrorForm正在关闭的时候从内存中移除form 对象，这样在随后的检查中，不会被当作有效的 Form
        /// </summary>
        private static void OnMirrorFormClosingBegin(object sender, EventArgs e)
        {
            MirrorForm frm = sender as MirrorForm;
            if (frm != null)
            {
                MirrorForm removedForm;
                // Removed under its current session key, so free and bound windows both leave the
                // map. The handler then unsubscribes itself.
                sessionFromMap.TryRemove(frm.FormSessionID, out removedForm);
                frm.FormClosingBegin -= OnMirrorFormClosingBegin;
            }
        }

        private static void OnMirrorFormClosed(object sender, EventArgs e)
        {
            // Each window's resize raises SizeUpdatedForShow; the flag mutes those calls so a
            // single layout pass runs at the end.
            autoLayoutSuspended = true;
            try
            {
                foreach (MirrorForm form in FormList)
                {
                    if (!form.ManualResized)
                    {
                        form.UpdateForShowSize();
                    }
                }
            }
            finally
            {
                autoLayoutSuspended = false;
            }
            MirrorFormsMgr.AutoLayout();
        }

        private static void OnMirrorFormSizeUpdatedForShow(object sender, EventArgs e)
        {
            // 关闭窗口后的尺寸更新过程中不作自动调整；在自动调整中的不作递归调整。
            if (autoLayoutSuspended || autoLayouting)
            {
                return;
            }
            MirrorForm frm = sender as MirrorForm;
            // Layout is skipped while the user is resizing the window by hand or the window is
            // minimised.
            if (frm != null && !frm.ManualResizing && frm.WindowState != FormWindowState.Minimized)
            {
                MirrorFormsMgr.AutoLayout();
            }
        }

        private static bool IsSameType(MirrorForm frm, MirrorFormType sftype)
        {
            // The type is matched by class: AppleMirrorForm for iOS, AndroidMirrorForm for
            // Android.
            return (sftype == MirrorFormType.iOS && frm is AppleMirrorForm) || (sftype == MirrorFormType.Android && frm is AndroidMirrorForm);
        }
    }
}
