/*
 * Builds one group of keyboard-shortcut rows: for each action in the list it creates a caption
 * label and a HotKeyInputCtrl, and stacks them in rows below a localized group title. Inital
 * stores the group's text key and the action list, then creates the child controls and positions
 * them. UpdateLayout re-reads all localized text and places each row. A mouse press on the title,
 * a caption or an input is raised as this control's own MouseDown, and any input's key change is
 * raised as OnKeyChanged. Rest disposes and recreates the row controls but does not position them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public partial class HotKeyGroupCtrl : UserControl
    {
        /// <summary>
        /// Row pitch is itemHeight plus itemVerDistance, and row i (from 0) sits at pitch * (i +
        /// 1), so the first row leaves one pitch free for the title; with a scaled height of 44 the
        /// rows sit at 44, 88 and 132.
        /// </summary>
        static readonly int itemHeight = DpiHelper.GetScaledValue(44, ScaleXY.Y);
        static readonly int itemVerDistance = DpiHelper.GetScaledValue(0, ScaleXY.Y);
        static readonly int itemHorDistance = DpiHelper.GetScaledValue(20, ScaleXY.X);
        static readonly Color lableColor = Color.FromArgb(0xff, 0x44, 0x44, 0x44);

        /// <summary>
        /// Both maps are keyed by the same action, so UpdateLayout can pair each caption with its
        /// input; Dictionary.Add throws if an action appears twice in the list.
        /// </summary>
        Dictionary<HotkeyAction, Label> hotKeyTitleCtrls = new Dictionary<HotkeyAction, Label>();
        Dictionary<HotkeyAction, HotKeyInputCtrl> hotKeyCtrls = new Dictionary<HotkeyAction, HotKeyInputCtrl>();

        private string groupNameKey;
        private List<HotkeyAction> hotKeys;

        public event Action OnKeyChanged;


        public HotKeyGroupCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call once per instance, because InitialControls adds every action as a key and a second
        /// run would hit the existing keys; use Rest to rebuild. In the designer only the fields
        /// are stored.
        /// </summary>
        public void Inital(string groupNameKey, List<HotkeyAction> hotKeys)
        {
            this.groupNameKey = groupNameKey;
            this.hotKeys = hotKeys;

            if (!DesignMode)
            {
                InitialControls();
                UpdateLayout();
            }
        }

        /// <summary>
        /// Creates and attaches the controls but sets no positions; UpdateLayout must run
        /// afterwards to place them.
        /// </summary>
        void InitialControls()
        {
            for (int i = 0; i < hotKeys.Count; i++)
            {
                Label lbl = new Label();
                lbl.MouseDown += LabelTitle_MouseDown;
                lbl.Font = Fonts.Font14;
                lbl.ForeColor = lableColor;

                hotKeyTitleCtrls.Add(hotKeys[i], lbl);

                HotKeyInputCtrl ctrl = new HotKeyInputCtrl(hotKeys[i]);
                ctrl.OnKeyChanged += InputHotKey_OnKeyChanged;
                ctrl.Font = Fonts.Font12;
                ctrl.MouseDown += LabelTitle_MouseDown;

                hotKeyCtrls.Add(hotKeys[i], ctrl);
            }

            foreach (var item in this.hotKeyTitleCtrls)
            {
                this.Controls.Add(item.Value);
            }

            foreach (var item in this.hotKeyCtrls)
            {
                this.Controls.Add(item.Value);
            }

            //update title
            lblTitle.Top = DpiHelper.GetScaledValue(5, ScaleXY.Y);
            lblTitle.Text = LangEx.Get(this.groupNameKey);
            lblTitle.Left = DpiHelper.GetScaledValue(10, ScaleXY.X);
            lblTitle.Font = Fonts.Font14;
            lblTitle.MouseDown -= LabelTitle_MouseDown;
            lblTitle.MouseDown += LabelTitle_MouseDown;

        }

        /// <summary>
        /// Lets a press anywhere on the group's children reach whoever listens to this control's
        /// MouseDown.
        /// </summary>
        private void LabelTitle_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        void InputHotKey_OnKeyChanged()
        {
            if (OnKeyChanged != null)
                OnKeyChanged();
        }

        /// <summary>
        /// Does nothing until Inital has set hotKeys. The input's Left depends on the caption's
        /// current Width, so the caption text must be set first.
        /// </summary>
        public void UpdateLayout()
        {
            if (this.hotKeys != null)
            {
                this.SuspendLayout();
                lblTitle.Text = LangEx.Get(this.groupNameKey);

                for (int i = 0; i < hotKeys.Count; i++)
                {
                    Label lbl = this.hotKeyTitleCtrls[hotKeys[i]];
                    HotKeyInputCtrl ctrl = this.hotKeyCtrls[hotKeys[i]];

                    // The caption comes from the input control's LangKey, so each action's own
                    // text key decides what the row says.
                    lbl.Text = LangEx.Get(ctrl.LangKey);

                    lbl.Left = DpiHelper.GetScaledValue(10, ScaleXY.X);

                    ctrl.Left = HotKeyGroupCtrl.itemHorDistance + lbl.Left + lbl.Width;
                    ctrl.Top = (HotKeyGroupCtrl.itemHeight + HotKeyGroupCtrl.itemVerDistance) * (i + 1);
                    ctrl.UpdateLanguage();
                    // Caption and input share the same Top, so each row lines up along its top
                    // edge.
                    lbl.Top = ctrl.Top;
                }
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// The new controls are built from the same hotKeys list but are left unpositioned until
        /// UpdateLayout is called again.
        /// </summary>
        public void Rest()
        {
            foreach (var item in hotKeyTitleCtrls)
            {
                this.Controls.Remove(item.Value);
                item.Value.Dispose();
            }
            hotKeyTitleCtrls.Clear();

            foreach (var item in hotKeyCtrls)
            {
                this.Controls.Remove(item.Value);
                item.Value.Dispose();
            }
            hotKeyCtrls.Clear();

            InitialControls();
        }
    }
}
