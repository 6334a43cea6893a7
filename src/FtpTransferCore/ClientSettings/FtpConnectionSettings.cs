namespace FtpTransferCore.ClientSettings
{
    using System;
    using FtpTransferCore.FtpComponentContract;

    /// <summary>
    /// The settings of a connection to an FTP server, compared by value.
    /// </summary>
    [Serializable]
    public class FtpConnectionSettings : IFtpConnectionSettings
    {
        public FtpProtocol Protocol { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            var other = obj as FtpConnectionSettings;
            return other != null && other.GetType() == GetType() && Protocol == other.Protocol;
        }

        public override int GetHashCode()
        {
            return Protocol.GetHashCode();
        }
    }

    /// <summary>
    /// The settings of a connection to a mobile device's FTP server.
    /// </summary>
    [Serializable]
    public class MobileConnectionSettings : FtpConnectionSettings
    {
        /// <summary>
        /// Gets or sets the ID of the device.
        /// </summary>
        public string ID { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && string.Equals(ID, ((MobileConnectionSettings)obj).ID);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (base.GetHashCode() * 397) ^ (ID != null ? ID.GetHashCode() : 0);
            }
        }
    }
}
