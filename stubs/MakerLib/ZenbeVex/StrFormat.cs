// Replaces the maker's StrFormat where the program's files look for it (they import no maker namespace).
using System.Drawing;

namespace Zenvitor.ZenbeVex
{
    public static class StrFormat
    {
        public static StringFormat BothCentered => Zenvitor.Utils.ScreenRecorder.Imaging.StrFormat.BothCentered;

        public static StringFormat VCenteredHLeft => Zenvitor.Utils.ScreenRecorder.Imaging.StrFormat.VCenteredHLeft;
    }
}
