/*
 * Handles input and events for the pin-code control in two modes. In cloud mode, a 9-digit code
 * typed as "123 456 789" is passed to the host through CloudScreenShotHandle. In LAN mode, an
 * alphanumeric code of at least 4 characters goes to TvServiceMgr.ConnectTV on a worker thread.
 * Key handlers filter and format the typed text, and TextChanged decides whether the code is
 * complete, switching the input between a grey disabled style and a blue enabled style. The TV
 * connect callbacks restore the button and show the red error hint on failure.
 */
using Zenvitor.ZenbeVex.Mirror;
using Zenvitor.ZenbeVex.Mirror.CloudLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class ScreenCodeCtrl : UserControl
    {
        /// <summary>
        /// ButtonEnable is set true only by SetScreeCtrlHoverColor, so clicks on an incomplete code
        /// are ignored.
        /// </summary>
        private void roundScreenCtrl_RegionClick(object sender, EventArgs e)
        {
            if (!IsLANScreenShot)
            {
                if (!roundScreenCtrl.ButtonEnable)
                    return;
                string pinCode = roundScreenCtrl.SearchText;
                roundScreenCtrl.ButtonLoading = true;
                lblInputCode.Visible = false;
                // The pin code, spaces included, is passed as the event's sender argument.
                this.CloudScreenShotHandle?.Invoke(pinCode,EventArgs.Empty);
            }
            else
            {
                if (!roundScreenCtrl.ButtonEnable)
                    return;
                // While a TV is connected, the same button disconnects instead of connecting.
                if (TvServiceMgr.IsConnected)
                {
                    TvServiceMgr.DisConnectTV();
                    return;
                }
                roundScreenCtrl.ButtonLoading = true;
                lblInputCode.Visible = false;
                SetScreeCtrlNomalColor();

                string pinCode = roundScreenCtrl.SearchText;
                if (string.IsNullOrEmpty(pinCode))
                {
                    return;
                }
                // Removing each handler before adding it keeps exactly one subscription, however
                // many times the button is clicked.
                TvServiceMgr.TvConnectFailed -= TvServiceMgr_TvConnectFailed;
                TvServiceMgr.TvConnectFailed += TvServiceMgr_TvConnectFailed;
                TvServiceMgr.TvConnectComplate -= TvServiceMgr_TvConnectComplate;
                TvServiceMgr.TvConnectComplate += TvServiceMgr_TvConnectComplate;
                // ConnectTV runs on a worker thread; its outcome comes back through
                // TvConnectFailed and TvConnectComplate, which marshal to the UI thread.
                Task.Factory.StartNew(() =>
                {
                    TvServiceMgr.ConnectTV(pinCode);
                });
            }
        }

        /// <summary>
        /// Records a failed attempt with isSuccess "false", then re-enables the button and shows
        /// the red hint through SafeInvokeCallback.
        /// </summary>
        private void TvServiceMgr_TvConnectFailed()
        {
            BehaviorData.AddEvent("click_wifiConnection_pinCode_project",
                new Dictionary<string, string> { { "isSuccess", false.ToString().ToLower() } });
            this.SafeInvokeCallback(() =>
            {
                SetScreeCtrlHoverColor();
                roundScreenCtrl.ButtonLoading = false;
                lblInputCode.Visible = true;

            });
        }

        /// <summary>
        /// On success only the loading state is cleared and the button re-enabled; the error hint
        /// stays as it was.
        /// </summary>
        private void TvServiceMgr_TvConnectComplate()
        {
            this.SafeInvokeCallback(() =>
            {
                SetScreeCtrlHoverColor();
                roundScreenCtrl.ButtonLoading = false;
            });
        }

        /// <summary>
        /// Called from the constructor, so the input handlers are attached once; the control starts
        /// with the error hint hidden and the refresh icon invisible.
        /// </summary>
        private void LoadVisualStyle()
        {
            this.ForeColor = Color.FromArgb(0x66, 0x66, 0x66);
            this.lblScreenCode.Font = this.lblScreenOthersDevice.Font = Fonts.Font14;
            this.lblCode.Font = Fonts.Font26Bold;
            pictRefresh.Image = ResMgr.Table.WhiteBoardClearFullscreenedNormal;
            pictRefresh.Size = DpiHelper.GetScaledSize(24, 24);
            pictRefresh.Visible = false;

            this.btnScreenTip.ImageSize = DpiHelper.GetScaledSize(19, 20);
            this.btnScreenTip.SetImages(ResMgr.Table.ScreenTip, ResMgr.Table.ScreenTipHover, ResMgr.Table.ScreenTipHover);
            this.roundScreenCtrl.Image = ResMgr.Table.Mirror;

            this.roundScreenCtrl.TextChanged += RoundScreenCtrl_TextChanged;
            this.roundScreenCtrl.KeyPress += RoundScreenCtrl_KeyPress;
            this.roundScreenCtrl.KeyDown += RoundScreenCtrl_KeyDown;
            lblInputCode.Visible = false;
            lblInputCode.ForeColor = Color.Red;
        }

        /// <summary>
        /// Ctrl+V with exactly nine digits on the clipboard is inserted as "123 456 789", and the
        /// key press is suppressed so the raw text is not pasted as well. Other clipboard text is
        /// left to the control's default handling. Enter acts like a button click and is still
        /// subject to ButtonEnable.
        /// </summary>
        private void RoundScreenCtrl_KeyDown(object sender, EventArgs e)
        {
            KeyEventArgs eventArgs = e as KeyEventArgs;
            if (eventArgs.Control && eventArgs.KeyCode == Keys.V)
            {
                string strCopy = Clipboard.GetText();
                if (!ValidateNumText(strCopy))
                    return;
                if (strCopy.Length == 9)
                {
                    string str1 = strCopy.Substring(0, 3);
                    string str2 = strCopy.Substring(3, 3);
                    string str3 = strCopy.Substring(6);
                    roundScreenCtrl.SearchText = str1 + " " + str2 + " " + str3;
                    eventArgs.SuppressKeyPress = true;
                }
            }
            if (eventArgs.KeyData == Keys.Enter)
            {
                this.roundScreenCtrl_RegionClick(sender, EventArgs.Empty);
                eventArgs.Handled = true;
            }
        }

        /// <summary>
        /// LAN mode accepts only letters, digits, backspace (0x08) and Ctrl+V (0x16), with no
        /// formatting. Cloud mode accepts only digits plus those two keys, then applies the spacing
        /// rules below.
        /// </summary>
        private void RoundScreenCtrl_KeyPress(object sender, EventArgs e)
        {
            KeyPressEventArgs eventArgs = e as KeyPressEventArgs;
            if (IsLANScreenShot)
            {
                if (eventArgs.KeyChar < '0' || eventArgs.KeyChar > '9')
                {
                    if (eventArgs.KeyChar < 'a' || eventArgs.KeyChar > 'z')
                    {
                        if (eventArgs.KeyChar < 'A' || eventArgs.KeyChar > 'Z')
                        {
                            if (eventArgs.KeyChar != 0x08 && eventArgs.KeyChar != 0x16)
                            {
                                eventArgs.Handled = true;
                            }
                        }
                    }
                }
                return;
            }
            if (eventArgs.KeyChar < '0' || eventArgs.KeyChar > '9')
            {
                if (eventArgs.KeyChar != 0x08 && eventArgs.KeyChar!=0x16)
                {
                    eventArgs.Handled = true;
                }
            }

            // Formatting starts only once some text exists, so the first character never triggers
            // a space.
            string SearchText = roundScreenCtrl.SearchText;
            int textLenght = roundScreenCtrl.SearchText.Length;
            if (string.IsNullOrEmpty(SearchText))
            {
                return;
            }
            if (" ".IndexOf(eventArgs.KeyChar) != -1)
            {
                eventArgs.Handled = true;
            }
            // 11 is nine digits plus two separating spaces; further characters other than
            // backspace are rejected.
            if (textLenght >= 11)
            {
                eventArgs.Handled = true;
            }
            bool delete = false;
            if (eventArgs.KeyChar == 8)
            {
                delete = true;
                eventArgs.Handled = false;
            }
            // After 3 or 7 characters a space is appended and the caret moved to the end before
            // the typed character lands, so "123" followed by 4 becomes "123 4".
            if (textLenght == 3 || textLenght == 7)
            {
                if (!delete)
                {
                    roundScreenCtrl.SearchText += " ";
                    roundScreenCtrl.SelectText(roundScreenCtrl.SearchText.Length, 0);
                }
            }
        }

        /// <summary>
        /// Any edit clears the loading state and the hint, and the LangEx placeholder text counts
        /// as empty. nullText is true when text is present. LAN codes enable the button from 4
        /// characters; cloud codes need 11 characters that are numeric once the spaces are removed,
        /// such as "123 456 789".
        /// </summary>
        private void RoundScreenCtrl_TextChanged(object sender, EventArgs e)
        {
            NotifyCancelLoading(false);
            string str = LangEx.Get("InputTargetCode");
            if (roundScreenCtrl.SearchText == str)
            {
                SetScreeCtrlNomalColor();
                return;
            }
            bool nullText = !string.IsNullOrEmpty(roundScreenCtrl.SearchText);
            // Disabled first, so only the hover branches below enable it again.
            roundScreenCtrl.ButtonEnable = false;
            if (IsLANScreenShot)
            {
                BehaviorData.AddCount("click_wifiConnection_pinCode_input", 1);
                if (nullText && roundScreenCtrl.SearchText.Length >= 4)
                {
                    SetScreeCtrlHoverColor();
                    return;
                }
                else
                {
                    SetScreeCtrlNomalColor();
                    return;
                }
            }
            BehaviorData.AddCount("click_cloudMirror_pinCode_input", 1);
            bool vaildateNum = ValidateNumText(roundScreenCtrl.SearchText);
            if (nullText && vaildateNum && roundScreenCtrl.SearchText.Length == 11)
            {
                SetScreeCtrlHoverColor();
            }
            else
            {
                SetScreeCtrlNomalColor();
            }
        }

        /// <summary>
        /// Returns true when the text without spaces parses as an Int32; empty text or any
        /// non-digit makes Convert throw and yields false. Nine digits always fit in an Int32.
        /// </summary>
        private bool ValidateNumText(string strNum)
        {
            bool isNum = true;
            string num = strNum.Replace(" ", "");
            try
            {
                Convert.ToInt32(num);
                isNum = true;
            }
            catch (Exception ex)
            {
                isNum = false;
            }
            return isNum;
        }

        /// <summary>
        /// Grey styling with the button disabled and the hint hidden; Refresh repaints the borders
        /// at once.
        /// </summary>
        private void SetScreeCtrlNomalColor()
        {
            roundScreenCtrl.NormalButtonBackColor = nomalColor;
            roundScreenCtrl.HoverEditBorderColor = nomalColor;
            roundScreenCtrl.NormalEditBorderColor = nomalColor;
            roundScreenCtrl.ButtonEnable = false;
            lblInputCode.Visible = false;
            this.roundScreenCtrl.Refresh();
        }

        /// <summary>
        /// Blue styling, and the only place the button is enabled; lblInputCode is left untouched
        /// so a failure hint can stay visible.
        /// </summary>
        private void SetScreeCtrlHoverColor()
        {
            roundScreenCtrl.NormalButtonBackColor = hoverColor;
            roundScreenCtrl.HoverEditBorderColor = hoverColor;
            roundScreenCtrl.NormalEditBorderColor = hoverColor;
            roundScreenCtrl.ButtonEnable = true;
            this.roundScreenCtrl.Refresh();
        }

        /// <summary>
        /// Fires whenever the tip button moves, including when UpdateLayout repositions it, and
        /// counts one event for the current mode.
        /// </summary>
        private void btnScreenTip_Move(object sender, EventArgs e)
        {
            if (IsLANScreenShot)
            {
                BehaviorData.AddCount("expose_wifiConnection_pinCode_note", 1);
                return;
            }
            BehaviorData.AddCount("click_cloudMirror_pinCode_note", 1);
        }

        /// <summary>
        /// HideCaret keeps the read-only TextBox looking like a label while still allowing
        /// selection.
        /// </summary>
        private void lblCode_MouseEnter(object sender, EventArgs e)
        {
            HideCaret(lblCode.Handle);
        }

        private void lblCode_MouseDown(object sender, MouseEventArgs e)
        {
            HideCaret(lblCode.Handle);
        }

        /// <summary>
        /// Double-click selects the whole code for copying.
        /// </summary>
        private void lblCode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            lblCode.Select(0, lblCode.Text.Length);
        }

        /// <summary>
        /// Forwards the click with the picture box as sender; the refresh itself is left to the
        /// event's subscribers.
        /// </summary>
        private void pictRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshCodeHandle?.Invoke(sender, EventArgs.Empty);
        }
    }
}
