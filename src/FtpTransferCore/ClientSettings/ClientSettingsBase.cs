namespace FtpTransferCore.ClientSettings
{
    using System;
    using FtpTransferCore.FtpComponentContract;

    /// <summary>
    /// What every kind of client settings holds, compared by value and by kind.
    /// </summary>
    [Serializable]
    public abstract class ClientSettingsBase : IClientSettings
    {
        public string ClientName { get; set; } = string.Empty;

        public string CurrentWorkingDirectory { get; set; } = string.Empty;

        public virtual IClientSettings Clone()
        {
            return (IClientSettings)MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            var other = obj as ClientSettingsBase;
            return other != null && other.GetType() == GetType()
                   && string.Equals(ClientName, other.ClientName)
                   && string.Equals(CurrentWorkingDirectory, other.CurrentWorkingDirectory);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = GetType().GetHashCode();
                hashCode = (hashCode * 397) ^ (ClientName != null ? ClientName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (CurrentWorkingDirectory != null ? CurrentWorkingDirectory.GetHashCode() : 0);
                return hashCode;
            }
        }
    }

    /// <summary>
    /// The settings of the local PC's file manager.
    /// </summary>
    [Serializable]
    public class LocalClientSettings : ClientSettingsBase
    {
    }

    /// <summary>
    /// The settings of a remote PC's file manager.
    /// </summary>
    [Serializable]
    public class RemotePcClientSettings : ClientSettingsBase
    {
    }

    /// <summary>
    /// The settings of an FTP server's file manager.
    /// </summary>
    [Serializable]
    public class FtpClientSettings : ClientSettingsBase, IFtpClientSettings
    {
        public FtpClientSettings()
        {
            FtpConnectionSettings = new FtpConnectionSettings();
        }

        public IFtpConnectionSettings FtpConnectionSettings { get; set; }

        public override IClientSettings Clone()
        {
            var clone = (FtpClientSettings)base.Clone();
            clone.FtpConnectionSettings = (IFtpConnectionSettings)FtpConnectionSettings.Clone();
            return clone;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals(FtpConnectionSettings, ((FtpClientSettings)obj).FtpConnectionSettings);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (base.GetHashCode() * 397) ^ (FtpConnectionSettings != null ? FtpConnectionSettings.GetHashCode() : 0);
            }
        }
    }

    /// <summary>
    /// The settings of a mobile device's file manager, reached through the device's FTP server.
    /// </summary>
    [Serializable]
    public class MobileClientSettings : FtpClientSettings
    {
        public MobileClientSettings()
        {
            FtpConnectionSettings = new MobileConnectionSettings();
        }
    }
}
