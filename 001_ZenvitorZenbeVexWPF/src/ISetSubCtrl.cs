/*
 * Callbacks a sub control receives when it is added, when it is being removed, and when its active
 * state changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenvitor.ZenbeVex.WPF
{
    public interface ISetSubCtrl
    {
        void OnAdded();
        void OnRemoving();
        void OnSetActive(bool active);
    }
}
