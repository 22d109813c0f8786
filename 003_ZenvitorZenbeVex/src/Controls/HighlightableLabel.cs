/*
 * Shows two sequences of auto-sized labels, normal and highlighted, side by side in one row. The
 * row is interleaved as normal[0], highlight[0], normal[1], highlight[1] and so on. SetTexts
 * reuses a sequence's labels when its count is unchanged and rebuilds that sequence otherwise,
 * then UpdateLayout bottom-aligns the row and resizes the control to fit. The two colour
 * properties recolour labels that already exist, and new labels take the current colour when they
 * are created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class HighlightableLabel : UserControlEx
    {
        /// <summary>
        /// Labels for the normal texts, in text order; after SetTexts the count equals the length
        /// of the normal array, or zero for null.
        /// </summary>
        List<Label> normalLabels = new List<Label>();
        /// <summary>
        /// Labels for the highlighted texts, kept the same way as normalLabels.
        /// </summary>
        List<Label> hightLabels = new List<Label>();

        Color normalForeColor = Color.FromArgb(102, 102, 102);
        /// <summary>
        /// The setter touches the labels only when the colour really changes; null entries in the
        /// list are skipped.
        /// </summary>
        public Color NormalForeColor
        {
            get { return normalForeColor; }
            set
            {
                if (normalForeColor != value)
                {
                    normalForeColor = value;
                    foreach (var c in normalLabels)
                    {
                        if (c != null)
                        {
                            c.ForeColor = normalForeColor;
                        }
                    }
                }
            }
        }

        Color highlightForeColor = Color.Red;
        /// <summary>
        /// Works like NormalForeColor, but for the highlighted labels.
        /// </summary>
        public Color HighlightForeColor
        {
            get { return highlightForeColor; }
            set
            {
                if (highlightForeColor != value)
                {
                    highlightForeColor = value;
                    foreach (var c in hightLabels)
                    {
                        if (c != null)
                        {
                            c.ForeColor = highlightForeColor;
                        }
                    }
                }
            }
        }

        public HighlightableLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each array is handled on its own, and a null array counts as empty. If a list's count
        /// differs from its array's length, every label in it is removed and disposed. For example,
        /// 2 normal labels and 3 texts give 3 new labels, while 3 labels and 3 texts keep the
        /// labels and only change their text.
        /// </summary>
        public void SetTexts(string[] normalTexts, string[] hightTexts)
        {
            int normalCount = normalTexts != null ? normalTexts.Length : 0;
            if (normalLabels.Count != normalCount)
            {
                foreach (var lbl in normalLabels)
                {
                    Controls.Remove(lbl);
                    lbl.Dispose();
                }

                normalLabels.Clear();
            }

            int hightCount = hightTexts != null ? hightTexts.Length : 0;
            if (hightLabels.Count != hightCount)
            {
                foreach (var lbl in hightLabels)
                {
                    Controls.Remove(lbl);
                    lbl.Dispose();
                }

                hightLabels.Clear();
            }

            // At this point each list is either empty, so every label is created here, or exactly
            // as long as the array, so every label is updated in place.
            for (int i = 0; i < normalCount; i++)
            {
                if (i < normalLabels.Count)
                {
                    normalLabels[i].Text = normalTexts[i];
                }
                else
                {
                    normalLabels.Add(CreateLable(normalTexts[i], false));
                }
            }

            for (int i = 0; i < hightCount; i++)
            {
                if (i < hightLabels.Count)
                {
                    hightLabels[i].Text = hightTexts[i];
                }
                else
                {
                    hightLabels.Add(CreateLable(hightTexts[i], true));
                }
            }

            UpdateLayout();
        }

        private Label CreateLable(string str, bool hight)
        {
            Label lbl = new Label();
            lbl.Text = str;
            lbl.Font = hight ? Fonts.Font14 : Fonts.Font14;
            // The colour comes from the current property value, and the setters above recolour the
            // label later because it stays in its list.
            lbl.ForeColor = hight ? HighlightForeColor : NormalForeColor;
            lbl.AutoSize = true;
            // Adding the label to Controls here is what makes it show; the caller stores the
            // returned label in the matching list.
            Controls.Add(lbl);
            return lbl;
        }

        /// <summary>
        /// Collects the labels in interleaved order and finds the tallest PreferredHeight, which
        /// becomes the common bottom line and the control's height.
        /// </summary>
        private void UpdateLayout()
        {
            SuspendLayout();

            int maxHeight = 0;

            List<Label> lbls = new List<Label>();

            // With 3 normal and 1 highlighted label, the order is n0, h0, n1, n2.
            for (int i = 0; i < normalLabels.Count || i < hightLabels.Count; i++)
            {
                if (i < normalLabels.Count)
                {
                    lbls.Add(normalLabels[i]);
                    maxHeight = maxHeight < normalLabels[i].PreferredHeight ? normalLabels[i].PreferredHeight : maxHeight;
                }

                if (i < hightLabels.Count)
                {
                    lbls.Add(hightLabels[i]);
                    maxHeight = maxHeight < hightLabels[i].PreferredHeight ? hightLabels[i].PreferredHeight : maxHeight;
                }
            }

            // With no labels at all, the control keeps its previous size.
            if (lbls.Count > 0)
            {
                int left = 0;
                int right = 0;
                foreach (var lbl in lbls)
                {
                    //设置lbl的y使低端平齐
                    lbl.Location = new Point(left, maxHeight - lbl.Height);
                    // Each label starts 3 scaled pixels before the previous one ends, and right is
                    // the far edge of the last label placed. For widths 50 and 40 at 100% scale,
                    // the second label starts at 47 and right becomes 87.
                    right = left + lbl.PreferredWidth;
                    left += (lbl.PreferredWidth - DpiHelper.GetScaledValue(3, ScaleXY.X)); //这里有一个边界问题，留点间距
                }

                // Every label's bottom sits at maxHeight, so that is the full height of the row.
                this.Size = new Size(right, maxHeight);
            }

            ResumeLayout();
        }
    }
}
