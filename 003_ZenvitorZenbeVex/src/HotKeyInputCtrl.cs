/*
 * Shows and edits one shortcut in the settings, chosen by the HotkeyAction passed to the
 * constructor and read or written through a static AppSettings property named "Hotkey" plus that
 * action. On load it shows the saved value, registers it through HotkeyHelper and reveals the
 * conflict label if that fails. A double click in the read-only box starts recording. The next key
 * combination, or for Home and Back a non-left mouse button, is checked against the other
 * shortcuts; if free, it is applied through HotkeyHelper, saved and announced through
 * OnKeyChanged. Losing focus ends recording and restores the saved text when nothing was saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public class HotKeyInputCtrl : UserControl
    {
        public event Action OnKeyChanged;
        /// <summary>
        /// Properties are read and written with settingType as the target; for static properties
        /// reflection ignores that argument.
        /// </summary>
        private static Type settingType = typeof(AppSettings);
        private System.Reflection.PropertyInfo propertyInfo;
        private HotkeyAction action;
        /// <summary>
        /// True only after a checked combination has been saved; LostFocus restores the saved text
        /// while it is still false.
        /// </summary>
        private bool keyIsSet = false;
        private ToolTip toolTip;
        private ToolTip tip;

        [DllImport("user32", EntryPoint = "HideCaret")]
        private static extern bool HideCaret(IntPtr hWnd);

        public HotKeyInputCtrl(HotkeyAction action)
        {
            InitializeComponent();
            // For action Home this gives "HotkeyHome", both the property looked up on AppSettings
            // and the key kept in LangKey.
            LangKey = "Hotkey" + action;
            this.action = action;
            this.propertyInfo = settingType.GetProperty(LangKey);
        }

        public string LangKey
        {
            get;
            private set;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            txtHotKeyInput.Left = 0;
            txtHotKeyInput.Top = 0;
            txtHotKeyInput.Height = Height;
            // The parent's Tag must hold a ToolTip before load; it is kept for UpdateLanguage.
            toolTip = Parent.Tag as ToolTip;
            toolTip.SetToolTip(txtHotKeyInput, LangEx.Get("HotKeysInputTip"));
            lblInvalid.Text = LangEx.Get("HotKeyConflicted");
            // Conflict text longer than the limit (15 characters, 5 for Japanese, 8 for Korean) is
            // cut with an ellipsis and shown whole in a new tooltip on the label.
            int length = 15;
            if (LanguageHelper.CurLangInfo.LanguageName.Equals("Japanese"))
            {
                length = 5;
            }
            if (LanguageHelper.CurLangInfo.LanguageName.Equals("Korean"))
            {
                length = 8;
            }
            if (lblInvalid.Text.Length > length)
            {
                (tip = new ToolTip() { ShowAlways = true, IsBalloon = false }).SetToolTip(lblInvalid, lblInvalid.Text);
                lblInvalid.Text = lblInvalid.Text.Substring(0, length) + "...:";
            }
            lblInvalid.Top = (Height - lblInvalid.Height) / 2;
            // Presses on the label are passed on as presses on this control.
            lblInvalid.MouseDown += (sender, ee) => { OnMouseDown(ee); };
            txtHotKeyInput.LostFocus += txtHotKeyInput_LostFocus;
            txtHotKeyInput.Text = Text = propertyInfo.GetValue(settingType).ToString();
            // Saved mouse-button values are shown by their localized names through KeyMap.
            if (Text.Equals("MButton") || Text.Equals("RButton"))
            {
                txtHotKeyInput.Text = Text = LangEx.Get(HotkeyHelper.KeyMap[Text]);
            }

            // The control's hash code serves as the registration id; a failed registration shows
            // the conflict label. The saved key name is registered, not the localized one shown.
            lblInvalid.Visible = !HotkeyHelper.RegHotKey(GetHashCode(), propertyInfo.GetValue(settingType).ToString());

            txtHotKeyInput.PreviewKeyDown += TxtHotKeyInput_PreviewKeyDown;
            txtHotKeyInput.MouseDown += TxtHotKeyInput_MouseDown;

        }

        private void TxtHotKeyInput_MouseDown(object sender, MouseEventArgs e)
        {
            // The caret is hidden on every press in the read-only box.
            HideCaret(txtHotKeyInput.Handle);
            // Mouse shortcuts are taken only in recording mode, only for the Home and Back
            // actions, and never from the left button.
            if (e.Button != MouseButtons.Left)
            {
                if (doubleClicked)
                {
                    if (action.Equals(HotkeyAction.Home) || action.Equals(HotkeyAction.Back))
                    {
                        string key = "LButton";
                        if (e.Button == MouseButtons.Middle)
                        {
                            key = "MButton";
                        }
                        if (e.Button == MouseButtons.Right)
                        {
                            key = "RButton";
                        }
                        // The box shows the localized name, while the raw key name is what gets
                        // applied and saved.
                        txtHotKeyInput.Text = LangEx.Get(HotkeyHelper.KeyMap[key]);
                        txtHotKeyInput.ForeColor = Color.FromArgb(0x2C, 0x2C, 0x2C);
                        // CheckInvalid tests the raw key name, not the localized name in the box.
                        if (CheckInvalid(key))
                        {
                            keyIsSet = true;
                            HotkeyHelper.ChangeHotKey(action, key);
                            propertyInfo.SetValue(settingType, key);
                            OnKeyChanged?.Invoke();
                        }
                        else
                        {
                            txtHotKeyInput.Errord = lblInvalid.Visible = true;
                        }
                    }
                }

            }
        }

        private void TxtHotKeyInput_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Keys act only in recording mode and while the box has focus; the key data is wrapped
            // into KeyEventArgs for SetKeyString.
            if (doubleClicked && txtHotKeyInput.Focused)
            {
                txtHotKeyInput.ForeColor = Color.FromArgb(0x2C, 0x2C, 0x2C);
                KeyEventArgs ee = new KeyEventArgs(e.KeyData);
                SetKeyString(ee);
            }
        }

        /// <summary>
        /// Reloads the saved value in the current language; here the label is cut at 8 characters,
        /// 5 for Japanese and 6 for Korean, and each call replaces the label's previous tooltip.
        /// </summary>
        public void UpdateLanguage()
        {
            if (tip != null)
                tip.Dispose();
            txtHotKeyInput.Text = Text = propertyInfo.GetValue(settingType).ToString();
            if (Text.Equals("MButton") || Text.Equals("RButton"))
            {
                txtHotKeyInput.Text = Text = LangEx.Get(HotkeyHelper.KeyMap[Text]);
            }
            toolTip.SetToolTip(txtHotKeyInput, LangEx.Get("HotKeysInputTip"));
            lblInvalid.Text = LangEx.Get("HotKeyConflicted");
            int length = 8;
            if (LanguageHelper.CurLangInfo.LanguageName.Equals("Japanese"))
            {
                length = 5;
            }
            if (LanguageHelper.CurLangInfo.LanguageName.Equals("Korean"))
            {
                length = 6;
            }
            if (lblInvalid.Text.Length > length)
            {
                (tip = new ToolTip() { ShowAlways = true, IsBalloon = false }).SetToolTip(lblInvalid, lblInvalid.Text);
                lblInvalid.Text = lblInvalid.Text.Substring(0, length) + "...";
            }
        }

        private void txtHotKeyInput_LostFocus(object sender, EventArgs e)
        {
            // Leaving the box always ends recording and hides the error state.
            txtHotKeyInput.Errord = lblInvalid.Visible = doubleClicked = false;
            if (!keyIsSet)
            {
                txtHotKeyInput.ForeColor = Color.FromArgb(0x2C, 0x2C, 0x2C);
                txtHotKeyInput.Text = Text = propertyInfo.GetValue(settingType).ToString();
                if (Text.Equals("MButton") || Text.Equals("RButton"))
                {
                    txtHotKeyInput.Text = Text = LangEx.Get(HotkeyHelper.KeyMap[Text]);
                }
            }
        }

        /// <summary>
        /// 设置键位
        /// </summary>
        /// <param name="e"></param>
        private void SetKeyString(KeyEventArgs e)
        {
            // Each key clears the previous error and starts the text over.
            txtHotKeyInput.Errord = lblInvalid.Visible = false;
            e.SuppressKeyPress = true;
            keyIsSet = false;
            txtHotKeyInput.Text = string.Empty;
            string ekStr = GetKeyString(e.KeyCode.ToString());
            // A key without modifiers is saved only when it is Escape; any other bare key is just
            // shown, and leaving the box brings back the saved value.
            if (e.Modifiers == Keys.None)
            {
                txtHotKeyInput.Text = ekStr;
                if (e.KeyCode.Equals(Keys.Escape))
                {
                    if (CheckInvalid(txtHotKeyInput.Text))
                    {
                        keyIsSet = true;
                        HotkeyHelper.ChangeHotKey(action, txtHotKeyInput.Text);
                        propertyInfo.SetValue(settingType, txtHotKeyInput.Text);
                        OnKeyChanged?.Invoke();
                    }
                    else
                    {
                        txtHotKeyInput.Errord = lblInvalid.Visible = true;
                    }
                    return;
                }
                keyIsSet = false;
            }
            else
            {
                // Modifier names come from the flags enum text, split on commas and sorted into a
                // fixed order; each is then trimmed, mapped through GetKeyString and followed by
                // '+'.
                List<string> modeList = e.Modifiers.ToString().Split(',').ToList();
                modeList.Sort();
                foreach (var mode in modeList)
                {
                    keyIsSet = false;
                    txtHotKeyInput.Text += GetKeyString(mode.TrimStart().TrimEnd()) + "+";
                }
                // A lone Shift, Control or Alt press leaves the text ending in '+' and waits for
                // the main key.
                if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Menu)
                {
                    keyIsSet = false;
                    return;
                }
                txtHotKeyInput.Text += ekStr;
                // A combination is accepted when no other action owns it; it is then applied,
                // saved to settings and announced.
                if (CheckInvalid(txtHotKeyInput.Text))
                {
                    keyIsSet = true;
                    HotkeyHelper.ChangeHotKey(action, txtHotKeyInput.Text);
                    propertyInfo.SetValue(settingType, txtHotKeyInput.Text);
                    OnKeyChanged?.Invoke();
                }
                else
                {
                    txtHotKeyInput.Errord = lblInvalid.Visible = true;
                }
            }
        }

        /// <summary>
        /// 获取组合键字符串
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private string GetKeyString(string key)
        {
            // Names missing from KeyMap come back unchanged as the Keys enum text.
            if (HotkeyHelper.KeyMap.ContainsKey(key))
            {
                return HotkeyHelper.KeyMap[key.Trim()];
            }
            return key;
        }

        private void txtHotKeyInput_DoubleClick_1(object sender, EventArgs e)
        {
            // Starts recording once: shows the grey placeholder and clears keyIsSet, so an
            // abandoned attempt is undone when focus is lost.
            if (!doubleClicked)
            {
                keyIsSet = false;
                doubleClicked = true;
                txtHotKeyInput.ForeColor = Color.Gray;
                txtHotKeyInput.Text = LangEx.Get("HotKeysPlaceHolder");
            }
        }

        private bool doubleClicked = false;

        /// <summary>
        /// 检测组合键是否合法
        /// </summary>
        /// <param name="keyStr"></param>
        /// <returns></returns>
        private bool CheckInvalid(string keyStr)
        {
            // Returns true when keyStr belongs to no action or to this one, so
            // re-entering the control's own shortcut counts as free.
            HotkeyAction ha = HotkeyHelper.CheckKey(keyStr);
            if (ha.Equals(HotkeyAction.None) || ha.Equals(action))
            {
                return true;
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtHotKeyInput = new BorderTextBox();
            this.lblInvalid = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtHotKeyInput
            // 
            this.txtHotKeyInput.BackColor = System.Drawing.Color.White;
            this.txtHotKeyInput.BorderColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtHotKeyInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHotKeyInput.HotColor = System.Drawing.Color.FromArgb(34, 171, 255);
            this.txtHotKeyInput.Location = new System.Drawing.Point(3, 0);
            this.txtHotKeyInput.Name = "txtHotKeyInput";
            this.txtHotKeyInput.ReadOnly = true;
            this.txtHotKeyInput.ShortcutsEnabled = false;
            this.txtHotKeyInput.Size = new System.Drawing.Size(173, 25);
            this.txtHotKeyInput.TabIndex = 0;
            this.txtHotKeyInput.TabStop = false;
            this.txtHotKeyInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtHotKeyInput.DoubleClick += new System.EventHandler(this.txtHotKeyInput_DoubleClick_1);
            // 
            // lblInvalid
            // 
            this.lblInvalid.AutoSize = true;
            this.lblInvalid.ForeColor = System.Drawing.Color.FromArgb(255, 91, 34);
            this.lblInvalid.Location = new System.Drawing.Point(180, 7);
            this.lblInvalid.Name = "lblInvalid";
            this.lblInvalid.Size = new System.Drawing.Size(199, 15);
            this.lblInvalid.TabIndex = 1;
            this.lblInvalid.Text = "this keyBoard is Invalid";
            this.lblInvalid.Visible = false;
            // 
            // HotKeyInputCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblInvalid);
            this.Controls.Add(this.txtHotKeyInput);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "HotKeyInputCtrl";
            this.Size = new System.Drawing.Size(270, 29);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private BorderTextBox txtHotKeyInput;
        private System.Windows.Forms.Label lblInvalid;
    }
}
