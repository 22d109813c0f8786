/*
 * Shared static brushes whose colours have alpha 1 of 255, so they paint almost invisibly.
 */
using System.Drawing;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// 预置的笔刷
    /// </summary>
    internal static class PresetBrushes
    {
        public static readonly Brush NonVisibleBrush = new SolidBrush(Color.FromArgb(1, Color.White));
        public static readonly Brush BlackVisibleBrush = new SolidBrush(Color.FromArgb(1, Color.Red));
    }
}
