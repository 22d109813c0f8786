/*
 * Shows a failure screen with an image, a message and a restart button, and a click on the button
 * is passed to the host through MirrorFailedHandle. Strings come from LangEx on load and on
 * UpdateLanguage, and each text change or resize reruns UpdateLayout. Each time the panel becomes
 * visible, an exposure count is logged.
 */
using Zenvitor.ZenbeVex;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public class MirrorFailedPanel : UserControlEx
    {
        public MirrorFailedPanel()
        {
            this.InitializeComponent();
            // Styling runs in the constructor, so the wrap width uses the 338 width set in
            // InitializeComponent, not any later size.
            LoadVisualStyle();
        }

        #region event

        public event EventHandler MirrorFailedHandle;

        #endregion

        #region load and resize

        public void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            SizeChanged += (s, a) => { UpdateLayout(); };

            picMirrorFailed.Image = ResMgr.Table.AusFailed;
            picMirrorFailed.SizeMode = PictureBoxSizeMode.Zoom;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Counted on each change to visible, not on hiding.
            if (Visible)
            {
                //曝光
                BehaviorData.AddCount("expose_failPage");
            }
        }

        private void LoadVisualStyle()
        {

            lblMirrorFailed.Font = Fonts.Font18Bold;
            btnTryAgain.Font = Fonts.Font14;

            lblMirrorFailed.MaximumSize = DpiHelper.GetScaledSize(this.Width - 30, 0);
        }

        #endregion

        #region events

        private void btnTryAgain_RegionClick(object sender, EventArgs e)
        {
            // The button's sender and arguments pass through unchanged; nothing happens if no
            // handler is attached.
            MirrorFailedHandle?.Invoke(sender, e);
        }
        #endregion

        #region update layout and language

        /// <summary>
        /// With unscaled values and a width of 338, the image spans 30 to 308 and the button spans
        /// 40 to 298, so the button is 258 wide.
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();

            picMirrorFailed.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
            picMirrorFailed.Height = this.Height / 3;
            picMirrorFailed.Width = this.Width - picMirrorFailed.Left * 2;


            lblMirrorFailed.Top = picMirrorFailed.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            lblMirrorFailed.Left = (this.Width - lblMirrorFailed.Width) / 2;

            // A message wider than the panel would center to a negative left, so it is pinned 30
            // from the edge.
            if (lblMirrorFailed.Width > this.Width)
            {
                lblMirrorFailed.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
            }

            btnTryAgain.Left = DpiHelper.GetScaledValue(40, ScaleXY.X);
            btnTryAgain.Width = this.Width - btnTryAgain.Left * 2;
            btnTryAgain.Top = lblMirrorFailed.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            lblMirrorFailed.Text = LangEx.Get("AusMirrorFailed");
            btnTryAgain.TextStr = LangEx.Get("Restart");

            // Runs after the text is set because the autosized label's new width drives the
            // centering.
            UpdateLayout();
        }
        #endregion

        #region designer

        private IContainer components;
        private PictureBox picMirrorFailed;
        private Label lblMirrorFailed;
        private RoundButton btnTryAgain;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picMirrorFailed = new PictureBox();
            this.lblMirrorFailed = new Label();
            this.btnTryAgain = new RoundButton();
            ((ISupportInitialize)this.picMirrorFailed).BeginInit();
            this.SuspendLayout();
            // 
            // picMirrorFailed
            // 
            this.picMirrorFailed.Location = new Point(61, 78);
            this.picMirrorFailed.Margin = new Padding(2);
            this.picMirrorFailed.Name = "picMirrorFailed";
            this.picMirrorFailed.Size = new Size(202, 187);
            this.picMirrorFailed.SizeMode = PictureBoxSizeMode.Zoom;
            this.picMirrorFailed.TabIndex = 2;
            this.picMirrorFailed.TabStop = false;
            // 
            // lblMirrorFailed
            // 
            this.lblMirrorFailed.AutoSize = true;
            this.lblMirrorFailed.Location = new Point(58, 291);
            this.lblMirrorFailed.Margin = new Padding(2, 0, 2, 0);
            this.lblMirrorFailed.Name = "lblMirrorFailed";
            this.lblMirrorFailed.Size = new Size(287, 15);
            this.lblMirrorFailed.TabIndex = 3;
            this.lblMirrorFailed.Text = "Failed to cast screen, click Retry ";
            // 
            // btnTryAgain
            // 
            this.btnTryAgain.AutoWidth = false;
            this.btnTryAgain.BackColor = Color.Transparent;
            this.btnTryAgain.ColorStyle = RoundButton.ButtonColorStyle.SolidLightBlue;
            this.btnTryAgain.CustomFont = false;
            this.btnTryAgain.DownImage = null;
            this.btnTryAgain.Font = new Font("Arial", 9F);
            this.btnTryAgain.HoverImage = null;
            this.btnTryAgain.HPadding = 37;
            this.btnTryAgain.ImageSize = new Size(0, 0);
            this.btnTryAgain.Location = new Point(112, 322);
            this.btnTryAgain.Margin = new Padding(4);
            this.btnTryAgain.Name = "btnTryAgain";
            this.btnTryAgain.NormalImage = null;
            this.btnTryAgain.Size = new Size(89, 40);
            this.btnTryAgain.TabIndex = 4;
            this.btnTryAgain.TextStr = "Again";
            this.btnTryAgain.RegionClick += new EventHandler(this.btnTryAgain_RegionClick);
            // 
            // MirrorFailedPanel
            // 
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnTryAgain);
            this.Controls.Add(this.lblMirrorFailed);
            this.Controls.Add(this.picMirrorFailed);
            this.Margin = new Padding(2);
            this.Name = "MirrorFailedPanel";
            this.Size = new Size(338, 496);
            ((ISupportInitialize)this.picMirrorFailed).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
