/*
 * Describes a quick-connect profile: a name, a generated identifier, the client settings for the
 * left and right sides and the time of the last connection. The constructor gives every new
 * instance a fresh GUID string, and only this class can set it because the setter is private.
 * GetConnectionType sorts the pair of client settings by their runtime types into one of sixteen
 * ConnectionType values. AreClientSettingsEqual compares only the two client settings.
 */
using System;
using FtpTransferCore.ClientSettings;

namespace TransferProfiles
{
    [Serializable]
    public class QuickConnectProfile : ITransferProfile
    {
        #region Fields

        private string profileGuid;
        private string name;
        private IClientSettings leftFileManagerSettings;
        private IClientSettings rightFileManagerSettings;
        /// <summary>
        /// Stays at DateTime.MinValue until a caller sets it; neither the constructor nor Clone
        /// assigns it.
        /// </summary>
        private DateTime lastConnectedDateTime;

        #endregion Fields

        #region ITransferProfile Properties

        public string ProfileGuid
        {
            get
            {
                return this.profileGuid;
            }

            private set
            {
                this.profileGuid = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        public IClientSettings LeftFileManagerSettings
        {
            get
            {
                return this.leftFileManagerSettings;
            }

            set
            {
                this.leftFileManagerSettings = value;
            }
        }

        public IClientSettings RightFileManagerSettings
        {
            get
            {
                return this.rightFileManagerSettings;
            }

            set
            {
                this.rightFileManagerSettings = value;
            }
        }

        public DateTime LastConnectedDateTime
        {
            get
            {
                return this.lastConnectedDateTime;
            }

            set
            {
                this.lastConnectedDateTime = value;
            }
        }

        #endregion ITransferProfile Properties

        #region Constructors

        /// <summary>
        /// The settings objects are stored as given, not copied, so later changes made to them
        /// through other references show through this profile.
        /// </summary>
        public QuickConnectProfile(
            string profileName,
            IClientSettings leftClientSettings,
            IClientSettings rightClientSettings)
        {
            ProfileGuid = CreateGuid();
            Name = profileName;
            LeftFileManagerSettings = leftClientSettings;
            RightFileManagerSettings = rightClientSettings;
        }

        private static string CreateGuid()
        {
            // Guid.ToString() yields the hyphenated 8-4-4-4-12 hex-digit form, 36 characters in
            // all.
            return Guid.NewGuid().ToString();
        }

        #endregion Constructors

        /// <summary>
        /// Name, ProfileGuid and LastConnectedDateTime play no part, so two profiles with different
        /// names but equal settings on both sides return true. LeftFileManagerSettings must be
        /// non-null because Equals is called on it.
        /// </summary>
        public bool AreClientSettingsEqual(ITransferProfile transferProfile)
        {
            return LeftFileManagerSettings.Equals(transferProfile.LeftFileManagerSettings) &&
                RightFileManagerSettings.Equals(transferProfile.RightFileManagerSettings);
        }

        /// <summary>
        /// Going through the constructor gives the clone a new ProfileGuid and leaves its
        /// LastConnectedDateTime at the default. Both client settings are cloned, so the copy
        /// shares neither with this profile. The method is virtual so derived profiles can supply
        /// their own copy.
        /// </summary>
        public virtual object Clone()
        {
            return new QuickConnectProfile(Name, LeftFileManagerSettings.Clone(), RightFileManagerSettings.Clone());
        }

        public ConnectionType GetConnectionType()
        {
            return GetConnectionType(LeftFileManagerSettings, RightFileManagerSettings);
        }

        /// <summary>
        /// Each side is tested as Local, then Mobile, then RemotePc. Anything else counts as FTP,
        /// null included, since 'is' is false for null. For example, Local left with Mobile right
        /// gives PcToMobile, and two unrecognised settings give FtpToFtp. Being internal and
        /// static, it lets code in the same assembly classify a settings pair without building a
        /// profile.
        /// </summary>
        internal static ConnectionType GetConnectionType(IClientSettings leftClientSettings, IClientSettings rightClientSettings)
        {
            if (leftClientSettings is LocalClientSettings)
            {
                if (rightClientSettings is LocalClientSettings)
                {
                    return ConnectionType.PcToPc;
                }

                if (rightClientSettings is MobileClientSettings)
                {
                    return ConnectionType.PcToMobile;
                }

                if (rightClientSettings is RemotePcClientSettings)
                {
                    return ConnectionType.PcToRemotePc;
                }

                return ConnectionType.PcToFtp;
            }

            if (leftClientSettings is MobileClientSettings)
            {
                if (rightClientSettings is LocalClientSettings)
                {
                    return ConnectionType.MobileToPc;
                }

                if (rightClientSettings is MobileClientSettings)
                {
                    return ConnectionType.MobileToMobile;
                }

                if (rightClientSettings is RemotePcClientSettings)
                {
                    return ConnectionType.MobileToRemotePc;
                }

                return ConnectionType.MobileToFtp;
            }

            if (leftClientSettings is RemotePcClientSettings)
            {
                if (rightClientSettings is LocalClientSettings)
                {
                    return ConnectionType.RemotePcToPc;
                }

                if (rightClientSettings is MobileClientSettings)
                {
                    return ConnectionType.RemotePcToMobile;
                }

                if (rightClientSettings is RemotePcClientSettings)
                {
                    return ConnectionType.RemotePcToRemotePc;
                }

                return ConnectionType.RemotePcToFtp;
            }

            // Reached only when the left side matched none of the three types and so is treated as
            // FTP.
            if (rightClientSettings is LocalClientSettings)
            {
                return ConnectionType.FtpToPc;
            }

            if (rightClientSettings is MobileClientSettings)
            {
                return ConnectionType.FtpToMobile;
            }

            if (rightClientSettings is RemotePcClientSettings)
            {
                return ConnectionType.FtpToRemotePc;
            }

            return ConnectionType.FtpToFtp;
        }
    }
}
