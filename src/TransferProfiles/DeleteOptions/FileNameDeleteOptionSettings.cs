/*
 * Holds the file-name criterion for deletion: an enabled flag, a matching mode and the text to
 * match. It follows the same defaults, clone, compare, hash and serialize pattern as
 * DeleteOptionSettings. MatchText is the only reference-typed value, and both comparison and
 * hashing cope with it being null.
 */
using System;
using System.Runtime.Serialization;
using SettingsContract;
using TransferProfiles.TransferFilters;

namespace TransferProfiles.DeleteOptions
{
    [Serializable]
    public class FileNameDeleteOptionSettings : IFileNameDeleteOptionSettings
    {
        #region Private Fields

        private bool isEnabled;

        private FileNameMatchingMode fileNameMatchingMode;

        private string matchText;

        #endregion Private Fields

        #region Private Constructors

        /// <summary>
        /// Reads back the three keys GetObjectData writes. SetDefaults runs first, but every
        /// default is then replaced by the stored value.
        /// </summary>
        private FileNameDeleteOptionSettings(SerializationInfo serializationInfo, StreamingContext context)
        {
            SetDefaults();

            if (serializationInfo == null)
            {
                throw new ArgumentNullException("info");
            }

            IsEnabled = (bool)serializationInfo.GetValue("IsEnabled", typeof(bool));
            FileNameMatchingMode = (FileNameMatchingMode)serializationInfo.GetValue("FileNameMatchingMode", typeof(FileNameMatchingMode));
            // MatchText comes back null if null was stored, since nothing here replaces it with
            // the empty default.
            MatchText = (string)serializationInfo.GetValue("MatchText", typeof(string));
        }

        #endregion Private Constructors

        #region Public Properties

        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }

            set
            {
                isEnabled = value;
            }
        }

        public FileNameMatchingMode FileNameMatchingMode
        {
            get
            {
                return fileNameMatchingMode;
            }

            set
            {
                fileNameMatchingMode = value;
            }
        }

        public string MatchText
        {
            get
            {
                return matchText;
            }

            set
            {
                matchText = value;
            }
        }

        #endregion Public Properties

        #region Public Constructors

        public FileNameDeleteOptionSettings()
        {
            SetDefaults();
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// By default the criterion is off, matches by beginning, and uses empty text rather than
        /// null.
        /// </summary>
        public void SetDefaults()
        {
            IsEnabled = false;
            FileNameMatchingMode = FileNameMatchingMode.BeginningWith;
            MatchText = string.Empty;
        }

        /// <summary>
        /// All three values are copied directly; the string can be shared because strings are
        /// immutable.
        /// </summary>
        public object Clone()
        {
            return new FileNameDeleteOptionSettings
                   {
                       IsEnabled = IsEnabled,
                       FileNameMatchingMode = FileNameMatchingMode,
                       MatchText = MatchText,
                   };
        }

        /// <summary>
        /// Settings of any other type, and null, compare unequal through the as-cast and the null
        /// check below.
        /// </summary>
        public bool Equals(ISettings other)
        {
            return Equals(other as IFileNameDeleteOptionSettings);
        }

        private bool Equals(IFileNameDeleteOptionSettings other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The static string.Equals is ordinal and case-sensitive and treats two nulls as
            // equal, so "abc" and "ABC" differ.
            return IsEnabled == other.IsEnabled && FileNameMatchingMode == other.FileNameMatchingMode && string.Equals(MatchText, other.MatchText);
        }

        /// <summary>
        /// These keys must stay in step with the ones the private constructor reads.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("IsEnabled", IsEnabled);
            info.AddValue("FileNameMatchingMode", FileNameMatchingMode);
            info.AddValue("MatchText", MatchText);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = IsEnabled.GetHashCode();
                hashCode = (hashCode * 397) ^ FileNameMatchingMode.GetHashCode();
                // A null MatchText contributes 0, which is consistent with Equals treating two
                // nulls as equal.
                hashCode = (hashCode * 397) ^ (MatchText != null ? MatchText.GetHashCode() : 0);
                return hashCode;
            }
        }

        #endregion Public Methods
    }
}
