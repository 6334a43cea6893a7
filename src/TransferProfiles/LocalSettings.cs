/*
 * Stores where transfer reports are written and whether existing reports may be overwritten. New
 * and deserialized instances both start from SetDefaults, which points LocalPath at a reports
 * folder under the user's Personal folder. Deserialization then overwrites both values from the
 * stored keys, so GetObjectData and the private constructor must use the same key names.
 * GetHashCode mirrors Equals by hashing the path case-insensitively.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using FtpTransferCore.Properties;
using SettingsContract;

namespace TransferProfiles
{
    [Serializable]
    public class LocalSettings : ILocalSettings
    {
        #region Contract: ILocalSettings

        public bool IsToOverwriteReports { get; set; }
        public string LocalPath { get; set; }

        #endregion Contract: ILocalSettings

        #region Contract: ISettings

        public void SetDefaults()
        {
            IsToOverwriteReports = false;
            // The default path is rebuilt from the current user's environment on every call, so it
            // differs between accounts.
            LocalPath = GetDefaultFolderPathForReports();
        }

        #endregion Contract: ISettings

        #region Contract: ICloneable

        public object Clone()
        {
            return new LocalSettings
            {
                IsToOverwriteReports = IsToOverwriteReports,
                LocalPath = LocalPath
            };
        }
        #endregion Contract: ICloneable

        #region Contract: IEquatable

        public bool Equals(ISettings other)
        {
            var theOtherSettings = other as ILocalSettings;

            if (ReferenceEquals(null, theOtherSettings))
            {
                return false;
            }

            if (ReferenceEquals(this, theOtherSettings))
            {
                return true;
            }

            // Paths compare ordinal-ignore-case, so C:\Reports and c:\reports are equal.
            return IsToOverwriteReports == theOtherSettings.IsToOverwriteReports
                  && string.Equals(LocalPath, theOtherSettings.LocalPath, StringComparison.OrdinalIgnoreCase);
        }

        #endregion Contract: IEquatable

        #region Contract: ISerializable

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("IsToOverwriteReports", IsToOverwriteReports);
            info.AddValue("LocalPath", LocalPath);
        }
        #endregion Contract: ISerializable

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = IsToOverwriteReports.GetHashCode();
                // Uses the same OrdinalIgnoreCase comparer as Equals, so equal settings hash
                // equally. A false flag hashes to 0, which leaves just the path hash. A true flag
                // gives 397 XOR the path hash. unchecked lets the multiply wrap instead of
                // throwing.
                hashCode = (hashCode * 397) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(LocalPath);
                return hashCode;
            }
        }

        public LocalSettings()
        {
            SetDefaults();
        }

        private LocalSettings(SerializationInfo serializationInfo, StreamingContext streamingContext)
        {
            // Defaults are applied first and then replaced by the stored values. A key missing
            // from the stored data makes GetValue throw a SerializationException.
            SetDefaults();

            if (serializationInfo == null)
            {
                throw new ArgumentNullException("serializationInfo");
            }

            IsToOverwriteReports = (bool)serializationInfo.GetValue("IsToOverwriteReports", typeof(bool));
            LocalPath = (string)serializationInfo.GetValue("LocalPath", typeof(string));
        }

        private static string GetDefaultFolderPathForReports()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Strings.TransferReportsFolderName);
        }
    }
}
