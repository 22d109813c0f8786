using System.Windows.Forms;
using log4net;
using Zenvitor.CommUtilities;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Operations that only a registered copy or a paid (VIP) account may use in full; an
    /// unregistered copy gets the limited form of each (a watermark, a recording cap, one window)
    /// or the trial prompt.
    /// </summary>
    public enum AuthoriedOper
    {
        MirroriOS,
        MirrorBoth,
        MirrorWaterMark,
        RecordLimit,
        Screenshot,
        WhiteBoard,
        GameKeyboard,
        GameMultiUseKey,
        SimpleMode,
        ScreenOffTip,
        PhoneNotify,
    }

    /// <summary>
    /// The feature a trial prompt names, by the index of its button in MirrorToolbarForm;
    /// WarnTrial gets the button index of the refused feature (-1 names none).
    /// </summary>
    public enum NotVipWarnFunc
    {
        FullScreen = 1,
        Record = 3,
        WhiteBoard = 6,
        MobileKeyBoard = 8,
    }

    /// <summary>
    /// The licence gate: a copy is authorised when the maker's licence service has it registered
    /// or the signed-in account is paid.
    /// </summary>
    public static class RegisterMgr
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(RegisterMgr));

        public static bool IsLicenseRegistered => CommLicense.IsRegistered;

        public static bool IsVip => Account.IsActived || IsLicenseRegistered;

        public static bool CheckOperAuthoried(AuthoriedOper oper)
        {
            bool authoried = IsVip;
            if (!authoried)
            {
                log.DebugFormat("Operation not authorised: {0}.", oper);
            }
            return authoried;
        }

        public static string GetLicenseDetailDesc()
        {
            return string.Format("License registered: {0}, account logged in: {1}, account activated: {2}.",
                IsLicenseRegistered, Account.IsLogged, Account.IsActived);
        }

        /// <summary>
        /// Registers this copy with a licence code; false when the licence service refuses it.
        /// </summary>
        public static bool Register(string user, string code)
        {
            bool registered = CommLicense.Register(user, code);
            log.InfoFormat("Register license for {0}: {1}.", user, registered);
            return registered;
        }

        /// <summary>
        /// The members-only prompt; buttonIndex is the toolbar button of the refused feature.
        /// </summary>
        public static void WarnTrial(Form caller, int buttonIndex = -1)
        {
            NotVIPTipForm.WarnTrial(caller, buttonIndex);
        }
    }
}
