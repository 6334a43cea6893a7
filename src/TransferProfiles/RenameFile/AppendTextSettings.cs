/*
 * Holds the text to put after a file name and gives it defaults, cloning, value equality, hashing
 * and serialization under the single key "AppendText".
 */
using System;
using System.Runtime.Serialization;

namespace TransferProfiles.RenameFile
{
    [Serializable]
    public class AppendTextSettings : IAppendTextSettings
    {
        public AppendTextSettings()
        {
            SetDefaults();
        }

        /// <summary>
        /// Reads back the string GetObjectData wrote under the same key; the default is applied
        /// first, then replaced.
        /// </summary>
        private AppendTextSettings(SerializationInfo info, StreamingContext context)
        {
            SetDefaults();

            if (info == null)
                throw new ArgumentNullException("info");
            AppendText = info.GetString("AppendText");
        }

        #region IAppendTextSettings Members

        public string AppendText { get; set; }

        public void SetDefaults()
        {
            // Starting at an empty string rather than null lets Equals and GetHashCode call
            // members on AppendText for a fresh instance.
            AppendText = string.Empty;
        }

        public object Clone()
        {
            return new AppendTextSettings
                   {
                       AppendText = AppendText,
                   };
        }

        public bool Equals(SettingsContract.ISettings other)
        {
            return Equals(other as IAppendTextSettings);
        }

        private bool Equals(IAppendTextSettings other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Ordinal, case-sensitive comparison of the two texts.
            return AppendText.Equals(other.AppendText);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            info.AddValue("AppendText", AppendText);
        }

        public override int GetHashCode()
        {
            return AppendText.GetHashCode();
        }

        #endregion
    }
}
