/*
 * Holds the email delivery options as a plain serializable value object: sender, recipient,
 * subject, mail server, port, credentials and connection type. The constructor runs SetDefaults,
 * so a new instance starts with empty strings, port 25, no authentication and the System
 * connection type. Clone copies every property into a fresh instance, and Equals compares them
 * field by field. Together these let settings be copied, edited and compared against the original.
 */
using System;
using Email.Contract;
using SettingsContract;

namespace TransferProfiles
{
    [Serializable]
    public class EmailSettings : IEmailSettings
    {
        private string m_From;
        private string m_To;
        private string m_Subject;
        private string m_OutgoingMailServer;
        private Email.Contract.ConnectionType m_ConnectionType;
        private int m_MailServerPort;
        private string m_MailServerUsername;
        private string m_MailServerPassword;
        private bool m_IsAuthenticationRequired;

        public string From { get { return m_From; } set { m_From = value; } }
        public string To { get { return m_To; } set { m_To = value; } }
        public string Subject { get { return m_Subject; } set { m_Subject = value; } }
        public string OutgoingMailServer { get { return m_OutgoingMailServer; } set { m_OutgoingMailServer = value; } }
        public Email.Contract.ConnectionType ConnectionType { get { return m_ConnectionType; } set { m_ConnectionType = value; } }
        public int MailServerPort { get { return m_MailServerPort; } set { m_MailServerPort = value; } }
        public string MailServerUsername { get { return m_MailServerUsername; } set { m_MailServerUsername = value; } }
        public string MailServerPassword { get { return m_MailServerPassword; } set { m_MailServerPassword = value; } }
        public bool IsAuthenticationRequired { get { return m_IsAuthenticationRequired; } set { m_IsAuthenticationRequired = value; } }

        public EmailSettings()
        {
            SetDefaults();
        }

        public void SetDefaults()
        {
            ConnectionType = Email.Contract.ConnectionType.System;
            // Chained assignment sets all six string properties to empty rather than null, so
            // callers read empty strings after construction or a reset.
            From = To = OutgoingMailServer = MailServerUsername = MailServerPassword = Subject = string.Empty;
            MailServerPort = 25;
            IsAuthenticationRequired = false;
        }

        public object Clone()
        {
            // Every property is a string, enum, int or bool, so copying the values gives a clone
            // that shares no mutable state with this instance.
            return new EmailSettings
            {
                ConnectionType = ConnectionType,
                From = From,
                To = To,
                Subject = Subject,
                OutgoingMailServer = OutgoingMailServer,
                MailServerUsername = MailServerUsername,
                MailServerPassword = MailServerPassword,
                MailServerPort = MailServerPort,
                IsAuthenticationRequired = IsAuthenticationRequired
            };
        }

        public bool Equals(ISettings other)
        {
            // The as-cast yields null for settings of any other kind, which the private overload
            // turns into false. Its static type IEmailSettings also selects that overload rather
            // than this one.
            return Equals(other as IEmailSettings);
        }

        private bool Equals(IEmailSettings other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Text fields match case-insensitively, so "Admin@Host" equals "admin@host". The
            // password is compared ordinally and must match exactly. Two null strings count as
            // equal.
            return string.Equals(From, other.From, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(To, other.To, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(Subject, other.Subject, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(OutgoingMailServer, other.OutgoingMailServer, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(MailServerUsername, other.MailServerUsername, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(MailServerPassword, other.MailServerPassword, StringComparison.Ordinal)
                && ConnectionType == other.ConnectionType
                && MailServerPort == other.MailServerPort
                && IsAuthenticationRequired == other.IsAuthenticationRequired;
        }
    }
}
