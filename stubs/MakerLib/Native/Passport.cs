// Stand-in for the maker's passport (sign-in) window layer: no sign-in service here, so it has no window to prepare.
using System;

namespace Zenvitor.CommUtilities.Native.Passport
{
    public static class Passport
    {
        public static void UIInit(IntPtr owner, bool topmost)
        {
        }
    }
}
