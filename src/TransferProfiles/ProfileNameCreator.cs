/*
 * Builds a default profile name from a source and a destination client. Each client is turned into
 * a short label, and both labels are inserted into a localized format string. The label is chosen
 * by the settings' runtime type: local, mobile and remote-PC settings get their own labels, and
 * anything else is treated as FTP settings.
 */
using FtpTransferCore.ClientSettings;
using System;
using System.Globalization;
using TransferProfiles.StringResources;

namespace TransferProfiles
{
    public static class ProfileNameCreator
    {
        public static string CreateDefaultProfileName(IClientSettings sourceSettings, IClientSettings destinationSettings)
        {
            if (sourceSettings == null || destinationSettings == null)
            {
                // Neither side may be null. The exception carries no parameter name, so callers
                // cannot tell which one was missing.
                throw new ArgumentNullException();
            }

            var source = CreateComponentName(sourceSettings);
            var destination = CreateComponentName(destinationSettings);
            return string.Format(CultureInfo.CurrentCulture, Strings.DefaultProfileNameFormat, source, destination);
        }

        private static string CreateComponentName(IClientSettings clientSettings)
        {
            if (clientSettings is LocalClientSettings)
            {
                return Strings.LocalView;
            }

            if (clientSettings is MobileClientSettings)
            {
                return CreateComponentNameForMobileClient(clientSettings);
            }

            if (clientSettings is RemotePcClientSettings)
            {
                return CreateComponentNameForRemotePc(clientSettings);
            }

            // Fallback: the method called here casts to FtpClientSettings, so settings of any
            // other unlisted type throw InvalidCastException.
            return CreateNameForFtpClient(clientSettings);
        }

        private static string CreateComponentNameForMobileClient(IClientSettings clientSettings)
        {
            var deviceSettings = (MobileClientSettings)clientSettings;
            var connectionSettings = (MobileConnectionSettings)deviceSettings.FtpConnectionSettings;
            // Mobile labels use the device ID from the connection settings, which must be
            // MobileConnectionSettings for the cast to succeed.
            return string.Format(CultureInfo.CurrentCulture, Strings.MobileViewFormat, connectionSettings.ID);
        }

        private static string CreateComponentNameForRemotePc(IClientSettings clientSettings)
        {
            return string.Format(CultureInfo.CurrentCulture, Strings.RemotePcViewFormat, clientSettings.ClientName);
        }

        private static string CreateNameForFtpClient(IClientSettings clientSettings)
        {
            var ftpSettings = (FtpClientSettings)clientSettings;
            string nameFragment = CreateProtocolName(ftpSettings);
            string customName = ftpSettings.ClientName;
            // With no custom client name the label is just the protocol, e.g. FTP. With a custom
            // name, both are combined through FtpClientNameFormat.
            return string.IsNullOrEmpty(customName) ? nameFragment : string.Format(CultureInfo.CurrentCulture, Strings.FtpClientNameFormat, nameFragment, customName);
        }

        private static string CreateProtocolName(IFtpClientSettings ftpClientSettings)
        {
            // A protocol whose ToString is "Sftp" becomes "SFTP". Invariant casing keeps the label
            // independent of the current culture.
            return ftpClientSettings.FtpConnectionSettings.Protocol.ToString().ToUpperInvariant();
        }
    }
}
