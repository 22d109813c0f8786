using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// A page of MirrorContentForm: the form shows one at a time through ShowPanel, which calls
    /// ShowPage and then OnShownTo.
    /// </summary>
    public class ContentPanel : UserControlEx
    {
        private DisableMaskCtrl disableMask;

        /// <summary>
        /// The content form the panel is shown in.
        /// </summary>
        protected MirrorContentForm OwnerContentForm => FindForm() as MirrorContentForm;

        /// <summary>
        /// Shows an inner page; -1 keeps the current one.
        /// </summary>
        public virtual void ShowPage(int pageIndex, int subPageIndex)
        {
        }

        /// <summary>
        /// Set once the content form has shown the panel; from then on OwnerContentForm is the
        /// form of the panel's child controls too.
        /// </summary>
        internal bool ShownByContentForm { get; private set; }

        /// <summary>
        /// Called after the panel was made visible and its page chosen.
        /// </summary>
        public virtual void OnShownTo()
        {
            ShownByContentForm = true;
        }

        public virtual void UpdateLanguage()
        {
        }

        /// <summary>
        /// Called once the content form has closed.
        /// </summary>
        public virtual void ClearUp()
        {
        }

        /// <summary>
        /// Darkens the panel while a modal dialog of the form is open.
        /// </summary>
        public void ShowDisableMask(bool show)
        {
            if (show)
            {
                if (disableMask == null)
                {
                    disableMask = new DisableMaskCtrl { Dock = DockStyle.Fill };
                    Controls.Add(disableMask);
                }
                disableMask.Visible = true;
                disableMask.BringToFront();
            }
            else if (disableMask != null)
            {
                disableMask.Visible = false;
            }
        }
    }
}
