/*
 * Holds one event pushed from the phone, such as a call, a message or a notification, as settable
 * fields, with the action names and call states as constants. IsWebPhoneMessage screens action
 * strings, UpdateImage turns the Base64 Logo into LogoImage, and the equality members compare
 * content fields.
 */
using System;
using System.Drawing;
using System.IO;

namespace Zenvitor.ZenbeVex.WebConnect
{
    public class WebPhoneMessage
    {
        /// <summary>
        /// Exact, case-sensitive match against the three action names; null gives false.
        /// </summary>
        public static bool IsWebPhoneMessage(string msg) { return msg == CALLING || msg == MSG || msg == NOTIFICATION; }

        public const string CALLING = "ReceiveCalling";
        public const string MSG = "ReceiveMsg";
        public const string NOTIFICATION = "ReceiveNotification";

        public const int CallingHangUp = 1;
        public const int CallingRinging = 2;
        public const int CallingOffHook = 3;

        public string Action { get; set; }
        public string PhoneNum { get; set; }
        public string Name { get; set; }
        public string ShowName { get; set; }
        public string NotifyID { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public int State { get; set; }
        public string Logo { get; set; }
        public Image LogoImage { get; private set; }
        /// <summary>
        /// Only a non-empty Action makes a message valid; the other fields may be null.
        /// </summary>
        public bool IsValid { get { return !string.IsNullOrEmpty(Action); } }

        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(WebPhoneMessage));
        /// <summary>
        /// Decodes Logo as Base64 image bytes. An empty Logo, bad Base64 or unreadable image data
        /// leaves LogoImage as it was, and failures are logged together with the Logo text.
        /// </summary>
        public void UpdateImage()
        {
            if (!string.IsNullOrEmpty(Logo))
            {
                try
                {
                    LogoImage = new Bitmap(new MemoryStream(Convert.FromBase64String(Logo)));
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("Error in convert logo image: {0}, {1}.", ex.Message, Logo);
                }
            }
        }

        public bool IsSamePhoneCall(WebPhoneMessage obj)
        {
            if (obj == null)
            {
                return false;
            }
            // State is not compared, so a ringing and a later hang-up for the same number count as
            // the same call.
            return Action == CALLING && obj.Action == CALLING && PhoneNum == obj.PhoneNum;
        }

        public bool IsSameNotifyID(WebPhoneMessage obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Two messages that both have a null NotifyID match.
            return NotifyID == obj.NotifyID;
        }

        public override string ToString()
        {
            // Null strings print as "null", and ShowName and NotifyID are left out.
            return string.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}",
                Action == null ? "null" : Action,
                Name == null ? "null" : Name,
                PhoneNum == null ? "null" : PhoneNum,
                Title == null ? "null" : Title,
                Message == null ? "null" : Message,
                State, Logo == null ? "null" : Logo);
        }

        /// <summary>
        /// Equality compares every field except NotifyID, ShowName and LogoImage. GetHashCode is
        /// based on the same fields, so equal objects hash alike when used as dictionary
        /// keys.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // obj is typed as object, so == here is a reference check.
            if (this == obj)
                return true;

            // Requires an exact type match, so a subclass instance never equals a base instance.
            if (this.GetType() != obj.GetType())
                return false;

            return CompareNumbers(obj as WebPhoneMessage);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-add wrap on overflow instead of throwing under checked
            // arithmetic.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (Action == null ? 0 : Action.GetHashCode());
                hash = hash * 31 + (PhoneNum == null ? 0 : PhoneNum.GetHashCode());
                hash = hash * 31 + (Name == null ? 0 : Name.GetHashCode());
                hash = hash * 31 + (Title == null ? 0 : Title.GetHashCode());
                hash = hash * 31 + (Message == null ? 0 : Message.GetHashCode());
                hash = hash * 31 + State;
                hash = hash * 31 + (Logo == null ? 0 : Logo.GetHashCode());
                return hash;
            }
        }

        private bool CompareNumbers(WebPhoneMessage obj)
        {
            // String == compares ordinal values and treats two nulls as equal.
            return Action == obj.Action && PhoneNum == obj.PhoneNum && Name == obj.Name && Title == obj.Title && Message == obj.Message
                && State == obj.State && Logo == obj.Logo;
        }
    }
}
