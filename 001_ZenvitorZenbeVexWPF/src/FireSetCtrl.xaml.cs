using System.Windows.Controls;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// The fire button of a game layout: the left mouse button taps its centre, so it binds no key
    /// and only its place and size are saved.
    /// </summary>
    public partial class FireSetCtrl : UserControl, ISetSubCtrl
    {
        public FireSetCtrl()
        {
            InitializeComponent();
            tbFire.Text = L10N.Get("Fire");
        }

        public void OnAdded()
        {
        }

        public void OnRemoving()
        {
        }

        public void OnSetActive(bool active)
        {
        }
    }
}
