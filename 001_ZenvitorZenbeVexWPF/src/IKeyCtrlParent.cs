/*
 * Lets a key control tell its parent when it starts or stops using a key code.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenvitor.ZenbeVex.WPF
{
    public interface IKeyCtrlParent
    {
        void AddKeyUse(int key);
        void RemoveKeyUse(int key);
    }
}
