// Stand-in for the maker's account (passport) service: signed out and unpaid; its windows are not here, so they open nothing.
using log4net;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public enum AccountPage
    {
        CheckOut = 1,
    }

    public static class Account
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Account));

        // Only the tests set these (by reflection); nothing here makes an account paid.
        private static bool actived = false;
        private static bool logged = false;
        private static int durations = 0;

        public static event EventHandler RegisterStatusMightChanged = delegate { };
        public static event EventHandler PassportLoginedStatusChanged = delegate { };
        public static event EventHandler PassportWillExpire = delegate { };
        public static event EventHandler NewMessage = delegate { };
        public static event EventHandler UserAvatarChanged = delegate { };

        /// <summary>
        /// True for a paid (VIP) account.
        /// </summary>
        public static bool IsActived => actived;

        public static bool IsLogged => logged;

        /// <summary>
        /// A VIP that has run out; never paid, never expired.
        /// </summary>
        public static bool IsExpired => false;

        public static bool PassportExpired => false;

        public static int NewMessageCount => 0;

        public static Image UserAvatar => null;

        /// <summary>
        /// The account came from the SAM sales channel.
        /// </summary>
        public static bool SamChannel => false;

        public static bool UseAccount => logged;

        /// <summary>
        /// Cloud mirroring time left, in seconds.
        /// </summary>
        public static int Durations => durations;

        public static bool HasBuyDurations => false;

        /// <summary>
        /// The cloud screen code and its key; empty while no cloud account gives them.
        /// </summary>
        public static string CloudScreenCode { get; private set; } = "";

        public static string CloudScreenAuth { get; private set; } = "";

        public static void Initialize()
        {
            log.Info("No account service: signed out.");
        }

        public static void InitCloudScreenCode()
        {
            log.Info("No account service: no cloud screen code.");
        }

        public static void RefreshVipInfoFromServer()
        {
        }

        public static void DisplayAccount(int page = 0)
        {
            log.InfoFormat("No account service: account page {0} not shown.", page);
        }

        public static void DisplayActive()
        {
            log.Info("No account service: activation page not shown.");
        }

        public static void PurchaseInSoftware(IWin32Window owner, int page = 0)
        {
            log.InfoFormat("No store service: purchase page {0} not shown.", page);
        }

        public static void CallDisplayPassportPurchase(IWin32Window owner)
        {
            log.Info("No store service: purchase page not shown.");
        }
    }
}
