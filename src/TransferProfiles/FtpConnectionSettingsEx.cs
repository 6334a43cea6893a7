/*
 * Wraps FTP connection settings with a target path and a flag for overwriting reports, with
 * defaults, deep cloning, equality and field-by-field serialization. Both constructors begin with
 * SetDefaults, which sets the path to the root "/", the flag off and a fresh
 * FtpConnectionSettings. The private constructor then replaces each value with what GetObjectData
 * stored under the same key. Equals and GetHashCode treat the path case-insensitively and leave
 * the rest to the inner settings.
 */
using System;
using System.Runtime.Serialization;
using FtpTransferCore.ClientSettings;
using FtpTransferCore.FtpComponentContract;

namespace TransferProfiles
{
    [Serializable]
    public class FtpConnectionSettingsEx : IFtpConnectionSettingsEx
    {
        #region Fields

        private string ftpPath;
        private bool isToOverwriteReports;
        private IFtpConnectionSettings ftpConnectionSettings;

        #endregion Fields

        #region IFtpConnectionSettingsEx Implementation

        public string FtpPath
        {
            get
            {
                return this.ftpPath;
            }

            set
            {
                this.ftpPath = value;
            }
        }

        public bool IsToOverwriteReports
        {
            get
            {
                return this.isToOverwriteReports;
            }

            set
            {
                this.isToOverwriteReports = value;
            }
        }

        public IFtpConnectionSettings FtpConnectionSettings
        {
            get
            {
                return this.ftpConnectionSettings;
            }

            set
            {
                this.ftpConnectionSettings = value;
            }
        }

        #endregion IFtpConnectionSettingsEx Implementation

        #region Constructor

        public FtpConnectionSettingsEx()
        {
            this.SetDefaults();
        }

        #endregion Constructor

        #region ISettings Implementation

        /// <summary>
        /// Rebuilds an instance from GetObjectData's output. The inner settings are read and cast
        /// as the concrete FtpConnectionSettings, so stored data holding another implementation of
        /// the interface cannot be read back here. A missing key makes GetValue throw.
        /// </summary>
        private FtpConnectionSettingsEx(
            SerializationInfo serializationInfo,
            StreamingContext streamingContext)
        {
            SetDefaults();

            if (serializationInfo == null)
            {
                throw new ArgumentNullException("info");
            }

            FtpPath = (string)serializationInfo.GetValue("FtpPath", typeof(string));
            IsToOverwriteReports = (bool)serializationInfo.GetValue("IsToOverwriteReports", typeof(bool));
            FtpConnectionSettings = (FtpConnectionSettings)serializationInfo.GetValue("FtpConnectionSettings", typeof(FtpConnectionSettings));
        }

        public void SetDefaults()
        {
            FtpPath = "/";
            IsToOverwriteReports = false;
            FtpConnectionSettings = new FtpConnectionSettings();
        }

        #endregion ISettings Implementation

        #region ICloneable Implementation

        public object Clone()
        {
            // The inner settings are cloned through their own Clone, so the copy does not share
            // that object with the original. The immutable path string can be shared.
            return new FtpConnectionSettingsEx()
            {
                FtpPath = FtpPath,
                IsToOverwriteReports = IsToOverwriteReports,
                FtpConnectionSettings = FtpConnectionSettings.Clone() as IFtpConnectionSettings
            };
        }

        #endregion ICloneable Implementation

        #region Equality Members

        public bool Equals(SettingsContract.ISettings other)
        {
            // Casting to the interface lets any IFtpConnectionSettingsEx implementation compare
            // equal. Other types, or null, return false.
            var otherAsFtpSettingsEx = other as IFtpConnectionSettingsEx;

            if (ReferenceEquals(null, otherAsFtpSettingsEx))
            {
                return false;
            }

            if (ReferenceEquals(this, otherAsFtpSettingsEx))
            {
                return true;
            }

            // The path check ignores case, so /Reports equals /reports. Whether the inner settings
            // match is left to their own Equals.
            return string.Equals(FtpPath, otherAsFtpSettingsEx.FtpPath, StringComparison.OrdinalIgnoreCase) &&
                IsToOverwriteReports == otherAsFtpSettingsEx.IsToOverwriteReports &&
                FtpConnectionSettings.Equals(otherAsFtpSettingsEx.FtpConnectionSettings);
        }

        #endregion Equality Members

        #region ISerializable Implementation

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("FtpPath", FtpPath);
            info.AddValue("IsToOverwriteReports", IsToOverwriteReports);
            // The inner settings object is stored whole under its key, for the constructor above
            // to read back as FtpConnectionSettings.
            info.AddValue("FtpConnectionSettings", FtpConnectionSettings);
        }

        #endregion ISerializable Implementation

        #region GetHashCode Override

        public override int GetHashCode()
        {
            unchecked
            {
                // StringComparer.OrdinalIgnoreCase hashes /Reports and /reports alike, matching
                // the case-insensitive Equals so equal objects share a hash. unchecked lets the
                // multiply-by-397 steps wrap on overflow.
                var result = StringComparer.OrdinalIgnoreCase.GetHashCode(FtpPath);
                result = (result * 397) ^ IsToOverwriteReports.GetHashCode();
                result = (result * 397) ^ FtpConnectionSettings.GetHashCode();
                return result;
            }
        }

        #endregion GetHashCode Override
    }
}
