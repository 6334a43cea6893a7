/*
 * Holds a file-name filter's settings: whether it is on, its selection type, its matching mode and
 * the text to match. The constructor applies the defaults, Clone copies all four values, and
 * equality compares all four.
 */
using System;
using SettingsContract;

namespace TransferProfiles.TransferFilters
{
    [Serializable]
    public class FileNameFilterSettings : ISettings, ICloneable, IEquatable<ISettings>
    {
        #region Public members
        public bool IsEnabled { get; set; }
        public SelectionType SelectionType { get; set; }
        public FileNameMatchingMode FileNameMatchingMode { get; set; }
        public string MatchText { get; set; }
        #endregion

        #region Constructors
        public FileNameFilterSettings()
        {
            SetDefaults();
        }

        #endregion

        /// <summary>
        /// Leaves the filter off, with Include selection, BeginningWith matching and an empty match
        /// text, so no field starts out null.
        /// </summary>
        public void SetDefaults()
        {
            IsEnabled = false;
            SelectionType = SelectionType.Include;
            FileNameMatchingMode = FileNameMatchingMode.BeginningWith;
            MatchText = string.Empty;
        }

        public object Clone()
        {
            return new FileNameFilterSettings
                            {
                                IsEnabled = IsEnabled,
                                SelectionType = SelectionType,
                                FileNameMatchingMode = FileNameMatchingMode,
                                MatchText = MatchText
                            };
        }

        /// <summary>
        /// Null, or any ISettings that is not a FileNameFilterSettings, becomes null through the as
        /// cast and compares unequal.
        /// </summary>
        public bool Equals(ISettings other)
        {
            return Equals(other as FileNameFilterSettings);
        }

        private bool Equals(FileNameFilterSettings other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // string.Equals treats two null match texts as equal instead of throwing.
            return IsEnabled == other.IsEnabled &&
                   SelectionType == other.SelectionType &&
                   FileNameMatchingMode == other.FileNameMatchingMode &&
                   string.Equals(MatchText, other.MatchText);
        }
    }
}
