/*
 * Lets the user type a short letters-and-digits pin and start or stop mirroring to a TV through
 * TvServiceMgr. A click on the connect button either disconnects an existing connection or runs
 * ConnectTV on a background task. A return value of 0 is handled here as failure; otherwise the
 * control waits for the TvConnected or TvDisConnected events to move it on. UpdateConnectStatus
 * draws one of three states (0 idle, 1 connecting, 2 connected), and isConnectiong records state 1
 * so a language change can redraw it. Handlers attached in OnLoad are removed again by CleanUp.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zenvitor.ZenbeVex;
using Zenvitor.ZenbeVex.Mirror;
using log4net;

namespace Zenvitor.ZenbeVex.Controls
{
    public class WifiConnectTV : UserControl
    {
        private static readonly Pen borderPen = new Pen(Color.FromArgb(221, 221, 221));
        private readonly ILog log = LogManager.GetLogger(typeof(WifiConnectTV));
        /// <summary>
        /// Set only by UpdateConnectStatus, and true only for status 1. OnLanguageChanged reads it
        /// so a language change during a connect attempt keeps the connecting view instead of
        /// rebuilding the state from TvServiceMgr.IsConnected.
        /// </summary>
        private bool isConnectiong;
        private IContainer components;
        private RoundButton btnConnect;
        private TextBox txtCode;
        private PictureBox picCode;
        private PictureBox picTv;
        private Label lblTitle;
        private Label lblConnected;
        private Panel pnlCode;
        private ImageButton btnClearCode;
        private Label lblCodeTip;
        private Label lblCodeText;

        /// <summary>
        /// Detaches the two handlers added in OnLoad so TvServiceMgr events stop reaching this
        /// control.
        /// </summary>
        public void CleanUp()
        {
            TvServiceMgr.TvConnected -= OnTvConnected;
            TvServiceMgr.TvDisConnected -= OnTvDisConnected;
        }

        public void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        public WifiConnectTV()
        {
            InitializeComponent();
            LoadVisualStyles();
            // A height of 0 leaves height unlimited, so these AutoSize labels wrap at the scaled
            // 284 design width instead of growing wider than the control.
            lblTitle.MaximumSize = lblCodeTip.MaximumSize = DpiHelper.GetScaledSize(284, 0);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Texts and status are set before the size handler is attached, so the first layout
            // measures the real translated text.
            OnLanguageChanged();
            TvServiceMgr.TvConnected += OnTvConnected;
            TvServiceMgr.TvDisConnected += OnTvDisConnected;
            this.SizeChanged += (sender, args) =>
            {
                UpdateLayout();
            };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (pnlCode.Visible)
            {
                Rectangle rec = pnlCode.Bounds;
                // The panel covers its own bounds, so the border is drawn one pixel further out on
                // the parent.
                rec.Inflate(1, 1);
                e.Graphics.DrawRectangle(borderPen, rec);
            }
        }

        private void txtCode_TextChanged(object sender, EventArgs e)
        {
            bool hasValue = !string.IsNullOrEmpty(txtCode.Text);
            btnClearCode.Visible = hasValue;
            lblCodeTip.Visible = !hasValue;
            // Together with MaxLength 8 this accepts pins of 4 to 8 characters.
            btnConnect.Enabled = hasValue && txtCode.Text.Length >= 4;
        }

        private void txtCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            //仅允许输入数字、字母、退格
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar >= 'a' && e.KeyChar <= 'z' || e.KeyChar >= 'A' && e.KeyChar <= 'Z' || e.KeyChar == '\b'))
                e.Handled = true;
        }

        private void btnConnect_RegionClick(object sender, EventArgs e)
        {
            // The same button also stops mirroring, as its text changes to StopMirroring in status
            // 2.
            if (TvServiceMgr.IsConnected)
            {
                TvServiceMgr.DisConnectTV();
                return;
            }

            string pinCode = txtCode.Text;
            if (string.IsNullOrEmpty(pinCode))
                return;

            // Status 1 disables the button and the code panel first, so no second attempt can
            // start while ConnectTV runs.
            UpdateConnectStatus(1);
            Task.Factory.StartNew(() =>
            {
                // The pin was read into a local on the UI thread; the worker never touches
                // txtCode.
                int returnVal = TvServiceMgr.ConnectTV(pinCode);
                if (returnVal == 0)
                {
                    // Marshals back to the UI thread, shows the modal failure dialog over the
                    // owning form, then returns to idle.
                    this.SafeInvokeCallback(new MethodInvoker(() =>
                    {
                        using (MirrorFailedForm failedForm = new MirrorFailedForm())
                            failedForm.ShowDialog(FindForm());
                        UpdateConnectStatus(0);
                    }));
                }
            });
        }

        private void btnClearCode_Click(object sender, EventArgs e)
        {
            txtCode.Text = "";
            txtCode.Focus();
        }

        private void pnlCode_EnabledChanged(object sender, EventArgs e)
        {
            // When the panel is disabled the text box is swapped for a label holding a copy of the
            // code as it was at that moment.
            txtCode.Visible = pnlCode.Enabled;
            lblCodeText.Text = txtCode.Text;
            lblCodeText.Visible = !pnlCode.Enabled;
        }

        private void UpdateConnectStatus(int status)
        {
            isConnectiong = status == 1;
            if (status == 1)
            {
                btnConnect.TextStr = LangEx.Get("Connecting");
                btnConnect.Enabled = false;
                pnlCode.Visible = true;
                pnlCode.Enabled = false;
                lblConnected.Text = "";
                lblConnected.Visible = false;
            }
            else if (status == 2)
            {
                btnConnect.TextStr = LangEx.Get("StopMirroring");
                // In status 2 the button means stop, yet it is still enabled only when the code
                // has at least 4 characters.
                btnConnect.Enabled = txtCode.Text.Length >= 4;
                pnlCode.Visible = false;
                lblConnected.Text = String.Format("{0}\n{1}", LangEx.Get("Connected"), TvServiceMgr.ConnectedDevice ?? "");
                // Centred after the text is set, since AutoSize has already resized the label to
                // the new text.
                lblConnected.Left = (this.Width - lblConnected.Width) / 2;
                lblConnected.Visible = true;
            }
            else
            {
                btnConnect.TextStr = LangEx.Get("StartMirroring");
                btnConnect.Enabled = txtCode.Text.Length >= 4;
                pnlCode.Visible = true;
                pnlCode.Enabled = true;
                lblConnected.Text = "";
                lblConnected.Visible = false;
            }
            // Button text differs between states, so its width is recomputed and it is centred
            // again.
            btnConnect.UpdateWidth(0);
            btnConnect.Left = (this.Width - btnConnect.Width) / 2;
            this.Invalidate();
        }

        private void OnTvConnected()
        {
            this.SafeInvokeCallback(new MethodInvoker(() =>
            {
                UpdateConnectStatus(2);
            }));
        }

        private void OnTvDisConnected()
        {
            this.SafeInvokeCallback(new MethodInvoker(() =>
            {
                lblConnected.Text = "";
                lblConnected.Visible = false;
                UpdateConnectStatus(0);
            }));
        }

        private void LoadVisualStyles()
        {
            Font = Fonts.Font12;
            txtCode.Font = lblCodeText.Font = Fonts.Font24;
            lblTitle.Font = Fonts.Font14;
            lblCodeTip.Font = Fonts.Font12;
            lblConnected.Font = Fonts.Font18;
            txtCode.BorderStyle = BorderStyle.None;
            picCode.Image = SvgHelper.GetImage("pinCode", 24);
            picTv.Image = ResMgr.Table.ComputerToTV;
            btnClearCode.ImageSize = DpiHelper.GetScaledSize(13, 13);
            btnClearCode.SetImages(ResMgr.Table.MainWinCloseBtnNormal, ResMgr.Table.MainWinCloseBtnHover, ResMgr.Table.MainWinCloseBtnDown);
        }

        /// <summary>
        /// Stacks items top to bottom: title, TV picture 40 scaled pixels lower, code panel 40
        /// below that, tip 4 below the panel, button 52 below the panel; the connected label takes
        /// the panel's top slot.
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();
            lblTitle.Left = (this.Width - lblTitle.Width) / 2;
            picTv.Location = new Point((this.Width - picTv.Width) / 2, lblTitle.Bottom + DpiHelper.GetScaledValue(40, ScaleXY.Y));
            pnlCode.Location = new Point(picTv.Left, picTv.Bottom + DpiHelper.GetScaledValue(40, ScaleXY.Y));
            pnlCode.Width = picTv.Width;
            lblCodeTip.Location = new Point((this.Width - lblCodeTip.Width) / 2, pnlCode.Bottom + DpiHelper.GetScaledValue(4, ScaleXY.Y));
            // Mirrors picCode's left margin on the right: panel 200, picCode.Left 12 and width 24
            // give 164.
            btnClearCode.Left = pnlCode.Width - picCode.Left - btnClearCode.Width;
            txtCode.Top = (pnlCode.Height - txtCode.Height) / 2;
            // Equal margins on both sides: with Left 52 in a 200 wide panel the box is 96 wide.
            txtCode.Width = pnlCode.Width - txtCode.Left * 2;
            lblCodeText.Bounds = txtCode.Bounds;
            lblConnected.Location = new Point((this.Width - lblConnected.Width) / 2, pnlCode.Top);
            btnConnect.Top = pnlCode.Bottom + DpiHelper.GetScaledValue(52, ScaleXY.Y);
            btnConnect.UpdateWidth(0);
            btnConnect.Left = (this.Width - btnConnect.Width) / 2;
            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            lblTitle.Text = LangEx.Get("TVComputerInSameWifi");
            lblCodeTip.Text = LangEx.Get("PinConnectTip");
            // Rebuilds the status so the button text is fetched again in the new language.
            UpdateConnectStatus(isConnectiong ? 1 : (TvServiceMgr.IsConnected ? 2 : 0));
            UpdateLayout();
        }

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
            this.txtCode = new TextBox();
            this.lblTitle = new Label();
            this.picTv = new PictureBox();
            this.picCode = new PictureBox();
            this.lblConnected = new Label();
            this.pnlCode = new Panel();
            this.lblCodeText = new Label();
            this.lblCodeTip = new Label();
            this.btnClearCode = new ImageButton();
            this.btnConnect = new RoundButton();
            ((ISupportInitialize)(this.picTv)).BeginInit();
            ((ISupportInitialize)(this.picCode)).BeginInit();
            this.pnlCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCode
            // 
            this.txtCode.Location = new Point(52, 6);
            this.txtCode.MaxLength = 8;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new Size(100, 21);
            this.txtCode.TabIndex = 10;
            this.txtCode.TextChanged += new EventHandler(this.txtCode_TextChanged);
            this.txtCode.KeyPress += new KeyPressEventHandler(this.txtCode_KeyPress);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new Point(78, 40);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(173, 12);
            this.lblTitle.TabIndex = 13;
            this.lblTitle.Text = "TV and computer in same WIFI";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // picTv
            // 
            this.picTv.Location = new Point(39, 112);
            this.picTv.Name = "picTv";
            this.picTv.Size = new Size(242, 76);
            this.picTv.SizeMode = PictureBoxSizeMode.Zoom;
            this.picTv.TabIndex = 12;
            this.picTv.TabStop = false;
            // 
            // picCode
            // 
            this.picCode.Location = new Point(12, 12);
            this.picCode.Name = "picCode";
            this.picCode.Size = new Size(24, 24);
            this.picCode.SizeMode = PictureBoxSizeMode.Zoom;
            this.picCode.TabIndex = 11;
            this.picCode.TabStop = false;
            // 
            // lblConnected
            // 
            this.lblConnected.AutoSize = true;
            this.lblConnected.Location = new Point(108, 336);
            this.lblConnected.Name = "lblConnected";
            this.lblConnected.Size = new Size(59, 12);
            this.lblConnected.TabIndex = 14;
            this.lblConnected.Text = "Connected";
            this.lblConnected.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlCode
            // 
            this.pnlCode.BackColor = Color.White;
            this.pnlCode.Controls.Add(this.lblCodeText);
            this.pnlCode.Controls.Add(this.btnClearCode);
            this.pnlCode.Controls.Add(this.picCode);
            this.pnlCode.Controls.Add(this.txtCode);
            this.pnlCode.Location = new Point(60, 255);
            this.pnlCode.Name = "pnlCode";
            this.pnlCode.Size = new Size(200, 48);
            this.pnlCode.TabIndex = 15;
            this.pnlCode.EnabledChanged += new EventHandler(this.pnlCode_EnabledChanged);
            // 
            // lblCodeText
            // 
            this.lblCodeText.Location = new Point(63, 30);
            this.lblCodeText.Name = "lblCodeText";
            this.lblCodeText.Size = new Size(59, 12);
            this.lblCodeText.TabIndex = 17;
            this.lblCodeText.Text = "0000";
            this.lblCodeText.Visible = false;
            // 
            // lblCodeTip
            // 
            this.lblCodeTip.AutoSize = true;
            this.lblCodeTip.ForeColor = Color.FromArgb(204, 204, 204);
            this.lblCodeTip.Location = new Point(123, 306);
            this.lblCodeTip.Name = "lblCodeTip";
            this.lblCodeTip.Size = new Size(107, 12);
            this.lblCodeTip.TabIndex = 16;
            this.lblCodeTip.Text = "Please input code";
            // 
            // btnClearCode
            // 
            this.btnClearCode.ImageDown = null;
            this.btnClearCode.ImageHover = null;
            this.btnClearCode.ImageNormal = null;
            this.btnClearCode.Location = new Point(167, 12);
            this.btnClearCode.Name = "btnClearCode";
            this.btnClearCode.Size = new Size(24, 24);
            this.btnClearCode.TabIndex = 12;
            this.btnClearCode.Visible = false;
            this.btnClearCode.Click += new EventHandler(this.btnClearCode_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.AutoWidth = false;
            this.btnConnect.BackColor = Color.Transparent;
            this.btnConnect.CustomFont = false;
            this.btnConnect.DownImage = null;
            this.btnConnect.Enabled = false;
            this.btnConnect.Font = new Font("Arial", 10.5F);
            this.btnConnect.HoverImage = null;
            this.btnConnect.HPadding = 30;
            this.btnConnect.ImageSize = new Size(0, 0);
            this.btnConnect.Location = new Point(80, 363);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.NormalImage = null;
            this.btnConnect.Size = new Size(120, 30);
            this.btnConnect.TabIndex = 9;
            this.btnConnect.TextStr = "Connect";
            this.btnConnect.RegionClick += new EventHandler(this.btnConnect_RegionClick);
            // 
            // WifiConnectTV
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblCodeTip);
            this.Controls.Add(this.pnlCode);
            this.Controls.Add(this.lblConnected);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picTv);
            this.Controls.Add(this.btnConnect);
            this.DoubleBuffered = true;
            this.Name = "WifiConnectTV";
            this.Size = new Size(284, 469);
            ((ISupportInitialize)(this.picTv)).EndInit();
            ((ISupportInitialize)(this.picCode)).EndInit();
            this.pnlCode.ResumeLayout(false);
            this.pnlCode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
