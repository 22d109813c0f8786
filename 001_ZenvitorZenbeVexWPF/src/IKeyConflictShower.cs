/*
 * Receives a key code and whether it conflicts, so the implementer can show the result.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenvitor.ZenbeVex.WPF
{
    public interface IKeyConflictShower
    {
        void CheckShowKeyConflict(int key, bool conflict);
    }
}
