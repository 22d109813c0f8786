/*
 * A base settings sub-page: it paints a grey header band as tall as Padding.Top, with TitleText
 * centred in it and a separator line along its bottom, and places a back button inside the band.
 * The constructor creates the button and loads its images. OnLoad then sets the header height and,
 * outside the designer, runs the virtual OnLanguageChanged hook so subclasses can fill in their
 * texts. Both the back button and the Escape key raise BackClick. LoadItemsWithFix lets subclasses
 * fill a combo box and select a stored value.
 */
namespace Zenvitor.ZenbeVex.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class SettingSubPanel : UserControl
    {
        private IContainer components;

        public string TitleText { get; set; }

        private static readonly Brush titleBrush = new SolidBrush(Color.FromArgb(68, 68, 68));
        private static readonly Brush titleBackBrush = new SolidBrush(Color.FromArgb(244, 244, 244));
        private static readonly Pen seperatorPen = new Pen(Color.FromArgb(221, 221, 221));
        private static readonly StringFormat titleStrFormat = StrFormat.BothCentered;

        private ImageButton btnBack;

        /// <summary>
        /// Starts with an empty handler, so Invoke works even when nobody has subscribed.
        /// </summary>
        public event Action BackClick = () => { };

        public SettingSubPanel()
        {
            // Must run before LoadVisualStyles, which uses the btnBack created here.
            InitializeComponent();

            //设置样式
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            //装载界面资源
            LoadVisualStyles();
        }

        public void UpdateLanguage()
        {
            // Any exception from a subclass's OnLanguageChanged is swallowed, so a failed lookup
            // leaves the old texts and does not abort loading.
            try
            {
                OnLanguageChanged();
            }
            catch
            { }
        }

        public virtual void ClearUp() { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            // Overrides any Padding set by a subclass's designer; OnPaint sizes the header band
            // from Padding.Top.
            this.Padding = DpiHelper.GetScaledPadding(0, 84, 0, 0);

            if (!DesignMode)
            {
                UpdateLanguage();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The band spans the full width down to Padding.Top. With Padding.Top 84 it covers
            // rows 0–83, and the separator is drawn on row 83, inside the band.
            var r = new Rectangle(0, 0, this.Width, this.Padding.Top);
            //标题背景
            e.Graphics.FillRectangle(titleBackBrush, r);

            //标题
            if (!string.IsNullOrEmpty(TitleText))
            {
                e.Graphics.DrawString(TitleText, Fonts.Font18, titleBrush, r, titleStrFormat);
            }

            //分割线
            e.Graphics.DrawLine(seperatorPen, 0, r.Bottom - 1, this.Width, r.Bottom - 1);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.SafeBeginInvokeCallback(new MethodInvoker(() => BackClick.Invoke()));
                // Returning true marks Escape as handled, so it is not processed further.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Fills the box with showingArray texts, or with each value's ToString, and selects the
        /// entry that equals curValue ignoring case; if several match, the last one wins. If none
        /// match and fix is true, the first entry equal to defaultValue is selected and
        /// defaultValue is returned. For example, data {1,2,3}, current 5 and default 2 select
        /// index 1 and return 2.
        /// </summary>
        protected T LoadItemsWithFix<T>(ref ComboBox cboCtrl,
            T[] dataArray, T curValue, T defaultValue, string[] showingArray = null, bool fix = true)
        {
            cboCtrl.Items.Clear();
            //显示字符和值必须要数量一致
            if (showingArray != null && dataArray.Length != showingArray.Length)
            {
                // A length mismatch leaves the box empty and returns curValue unchanged.
                return curValue;
            }
            for (int i = 0; i < dataArray.Length; i++)
            {
                if (showingArray != null)
                {
                    cboCtrl.Items.Add(showingArray[i]);
                }
                else
                {
                    cboCtrl.Items.Add(dataArray[i].ToString());
                }

                if (dataArray[i].ToString().ToLower() == curValue.ToString().ToLower())
                {
                    cboCtrl.SelectedIndex = i;
                }
            }
            //配置文件错误
            if (cboCtrl.SelectedIndex == -1)
            {
                if (fix)
                {
                    for (int i = 0; i < dataArray.Length; i++)
                    {
                        if (dataArray[i].ToString().ToLower() == defaultValue.ToString().ToLower())
                        {
                            cboCtrl.SelectedIndex = i;
                            break;
                        }
                    }
                    return defaultValue;
                }
                return curValue;
            }
            else
            {
                return curValue;
            }
        }

        #region Event Handler

        private void btnBack_Click(object sender, EventArgs e)
        {
            this.SafeBeginInvokeCallback(new MethodInvoker(() => BackClick.Invoke()));
        }

        #endregion

        protected virtual void OnLanguageChanged() { }

        private void LoadVisualStyles()
        {
            // The images are scaled to 20×20 inside the 28×28 button.
            var img_size = DpiHelper.GetScaledSize(20, 20);
            btnBack.ImageSize = img_size;
            btnBack.SetImages(
                ResMgr.Table.SetBackNormal,
                ResMgr.Table.SetBackHover,
                ResMgr.Table.SetBackDown);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new Zenvitor.ZenbeVex.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.btnBack.ImageDown = null;
            this.btnBack.ImageHover = null;
            this.btnBack.ImageNormal = null;
            this.btnBack.Location = new System.Drawing.Point(16, 28);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(28, 28);
            this.btnBack.TabIndex = 7;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // SettingSubPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnBack);
            this.DoubleBuffered = true;
            this.Name = "SettingSubPanel";
            this.Size = new System.Drawing.Size(360, 500);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
