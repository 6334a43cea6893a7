using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using FtpTransferCore.Properties;
using SettingsContract;

namespace TransferProfiles
{
    [Serializable]
    public class LocalSettings : ILocalSettings
    {
        #region Contract: ILocalSettings

        public bool IsToOverwriteReports { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string LocalPath { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        #endregion Contract: ILocalSettings

        #region Contract: ISettings

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDefaults()
        {
            IsToOverwriteReports = false;
            LocalPath = GetDefaultFolderPathForReports();
        }

        #endregion Contract: ISettings

        #region Contract: ICloneable

        [MethodImpl(MethodImplOptions.NoInlining)]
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

        [MethodImpl(MethodImplOptions.NoInlining)]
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

            return IsToOverwriteReports == theOtherSettings.IsToOverwriteReports
                  && string.Equals(LocalPath, theOtherSettings.LocalPath, StringComparison.OrdinalIgnoreCase);
        }

        #endregion Contract: IEquatable

        #region Contract: ISerializable

        [MethodImpl(MethodImplOptions.NoInlining)]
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = IsToOverwriteReports.GetHashCode();
                hashCode = (hashCode * 397) ^ LocalPath.GetHashCode();
                return hashCode;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocalSettings()
        {
            SetDefaults();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private LocalSettings(SerializationInfo serializationInfo, StreamingContext streamingContext)
        {
            SetDefaults();

            if (serializationInfo == null)
            {
                throw new ArgumentNullException("serializationInfo");
            }

            IsToOverwriteReports = (bool)serializationInfo.GetValue("IsToOverwriteReports", typeof(bool));
            LocalPath = (string)serializationInfo.GetValue("LocalPath", typeof(string));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetDefaultFolderPathForReports()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Strings.TransferReportsFolderName);
        }
    }
}
