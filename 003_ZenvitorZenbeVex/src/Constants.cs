/*
 * Reserves four session identifiers at the top of the ulong range, counting down from
 * ulong.MaxValue, and defines file-type codes 0 and 1.
 */
namespace Zenvitor.ZenbeVex
{
    internal static class Constants
    {
        // Session IDs
        public const ulong FREE_SESSION_ID = ulong.MaxValue - 0;
        public const ulong REMOTE_SESSION_ID = ulong.MaxValue - 1;
        public const ulong PPT_SESSION_ID = ulong.MaxValue - 2;
        public const ulong CLOUD_SESSION_ID = ulong.MaxValue - 3;
        // File Types
        public const int TO_PC = 0;
        public const int TO_PHONE = 1;
    }
}
