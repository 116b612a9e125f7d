// Stand-in for Plugin.Messaging, written for this machine (the package is not served here).
// There is no dialer or mail app: CrossMessaging.Current.PhoneDialer hands each call and
// EmailMessenger each e-mail to a static event (PhoneDialer.CallMade, EmailMessenger.EmailSent)
// that the host prints. CanMakePhoneCall and CanSendEmail are true unless the host sets them false.
using System;
using System.Collections.Generic;

namespace Plugin.Messaging
{
    public static class CrossMessaging
    {
        public static Messaging Current { get; } = new Messaging();
    }

    public class Messaging
    {
        public PhoneDialer PhoneDialer { get; } = new PhoneDialer();

        public EmailMessenger EmailMessenger { get; } = new EmailMessenger();
    }

    public class PhoneDialer
    {
        /// <summary>Host hook: raised with the number of each call the app makes.</summary>
        public static event Action<string> CallMade;

        /// <summary>Host-settable; true by default.</summary>
        public bool CanMakePhoneCall { get; set; } = true;

        public void MakePhoneCall(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));
            if (!CanMakePhoneCall)
                throw new InvalidOperationException("This device cannot make phone calls.");
            CallMade?.Invoke(number);
        }
    }

    public class EmailMessenger
    {
        /// <summary>Host hook: raised with each e-mail the app sends.</summary>
        public static event Action<EmailMessage> EmailSent;

        /// <summary>Host-settable; true by default.</summary>
        public bool CanSendEmail { get; set; } = true;

        public void SendEmail(EmailMessage email)
        {
            if (email == null)
                throw new ArgumentNullException(nameof(email));
            if (!CanSendEmail)
                throw new InvalidOperationException("This device cannot send e-mail.");
            EmailSent?.Invoke(email);
        }
    }

    public class EmailMessage
    {
        internal EmailMessage(IReadOnlyList<string> recipients)
        {
            Recipients = recipients;
        }

        public IReadOnlyList<string> Recipients { get; }
    }

    public class EmailMessageBuilder
    {
        private readonly List<string> _to = new List<string>();

        public EmailMessageBuilder To(string to)
        {
            if (!string.IsNullOrWhiteSpace(to))
                _to.Add(to.Trim());
            return this;
        }

        public EmailMessage Build() => new EmailMessage(_to.ToArray());
    }
}
