using System;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// Base of the connection guide pages. A page asks its host (MainGuidePanel) for another step
    /// of its guide through OnGuideOperatorSteps, or ends the guide through
    /// OnGuideOperatorCompleted.
    /// </summary>
    public class BaseGuidePanel : UserControl
    {
        /// <summary>
        /// The guide a page belongs to; the value is the page index MainGuidePanel.ShowPage takes.
        /// </summary>
        public enum GuideType
        {
            Android,
            Apple,
            Tv
        }

        /// <summary>
        /// Raised with the guide and the 1-based step to show.
        /// </summary>
        public event Action<GuideType, int> GuideOperatorSteps = delegate { };

        public event Action<GuideType> GuideOperatorCompleted = delegate { };

        public GuideType BaseGuideType { get; set; }

        public virtual void UpdateLanguage()
        {
        }

        /// <summary>
        /// Called by the host each time the page is shown for a guide.
        /// </summary>
        public virtual void InitGuidePanel(GuideType type)
        {
            BaseGuideType = type;
        }

        protected void OnGuideOperatorSteps(GuideType type, int step)
        {
            GuideOperatorSteps(type, step);
        }

        protected void OnGuideOperatorCompleted(GuideType type)
        {
            GuideOperatorCompleted(type);
        }
    }
}
