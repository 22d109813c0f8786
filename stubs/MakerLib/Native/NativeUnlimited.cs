// Stand-in for the maker's bundle launcher check: this program is never launched by another product.
namespace Zenvitor.CommUtilities.Native.Unlimited
{
    public static class NativeUnlimited
    {
        public static bool LaunchedByUnlimited => false;

        public static string AuthorizedAppLanguage => "";

        public static void AuthorizeCheck(bool showWindow, string arguments)
        {
        }
    }
}
