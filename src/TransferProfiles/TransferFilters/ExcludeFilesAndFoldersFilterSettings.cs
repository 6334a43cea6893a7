using System;
using System.Collections.Generic;
using System.Linq;
using SettingsContract;

namespace TransferProfiles.TransferFilters
{
    /// <summary>
    /// Exclude Files and Folders Filter object that represents all the settings
    /// and is serializable to binary format.
    /// </summary>
    [Serializable]
    public class ExcludeFilesAndFoldersFilterSettings : ISettings, ICloneable, IEquatable<ISettings>
    {
        #region Public members
        /// <summary>
        /// Gets or sets a value indicating whether this filter is enabled.
        /// </summary>
        /// <value><c>true</c> if this filter is enabled; otherwise, <c>false</c>.</value>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the excluded files and folders on the left.
        /// </summary>
        /// <value>The excluded files and folders on the left.</value>
        public List<string> ExcludedFilesAndFoldersOnLeft { get; set; }

        /// <summary>
        /// Gets or sets the excluded files and folders on the right.
        /// </summary>
        /// <value>The excluded files and folders on the right.</value>
        public List<string> ExcludedFilesAndFoldersOnRight { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether all left subfolders are to be excluded.
        /// </summary>
        /// <value>
        /// <c>true</c> if all left subfolders are to be excluded; otherwise, <c>false</c>.
        /// </value>
        public bool IsToExcludeAllLeftSubfolders { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether all right subfolders are to be excluded.
        /// </summary>
        /// <value>
        /// <c>true</c> if all right subfolders are to be excluded; otherwise, <c>false</c>.
        /// </value>
        public bool IsToExcludeAllRightSubfolders { get; set; }

        public string LeftHomeDir { get; set; }

        public string RightHomeDir { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ExcludeFilesAndFoldersFilterSettings"/> class.
        /// </summary>
        public ExcludeFilesAndFoldersFilterSettings()
        {
            // Runs the same reset as SetDefaults, so both lists start non-null and both home
            // directories start empty rather than null.
            SetDefaults();
        }
        #endregion

        #region ICloneable members
        /// <summary>
        /// Returns a copy (clone) of this settings.
        /// </summary>
        /// <returns>A copy (clone) of this settings.</returns>
        public object Clone()
        {
            // The lists are copied into new lists so that adding to or removing from the clone's
            // exclusions leaves this instance unchanged. Both lists must be non-null, or the List
            // constructor throws.
            return new ExcludeFilesAndFoldersFilterSettings
                            {
                                IsEnabled = IsEnabled,
                                ExcludedFilesAndFoldersOnLeft = new List<string>(ExcludedFilesAndFoldersOnLeft),
                                ExcludedFilesAndFoldersOnRight = new List<string>(ExcludedFilesAndFoldersOnRight),
                                IsToExcludeAllLeftSubfolders = IsToExcludeAllLeftSubfolders,
                                IsToExcludeAllRightSubfolders = IsToExcludeAllRightSubfolders,
                                LeftHomeDir = LeftHomeDir,
                                RightHomeDir = RightHomeDir
                            };
        }
        #endregion

        #region IEquatable<ISettings> members
        /// <summary>
        /// Indicates whether the current instance object is equal to another object
        /// of the same type.
        /// </summary>
        /// <param name="other">An object that implements <see cref="T:SettingsContract.ISettings"></see> interface.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(ISettings other)
        {
            // An ISettings of any other type becomes null through the cast and so compares as not
            // equal.
            return Equals(other as ExcludeFilesAndFoldersFilterSettings);
        }

        /// <summary>
        /// Indicates whether the current instance of type <see cref="ExcludeFilesAndFoldersFilterSettings"/> equals to another.
        /// </summary>
        /// <param name="other">An instance of type <see cref="ExcludeFilesAndFoldersFilterSettings"/>.</param>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        private bool Equals(ExcludeFilesAndFoldersFilterSettings other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // SequenceEqual is order-sensitive, so a left list of "a", "b" does not equal one of
            // "b", "a" even though they exclude the same entries. Both lists must be non-null
            // here.
            return IsEnabled == other.IsEnabled &&
                   ExcludedFilesAndFoldersOnLeft.SequenceEqual(other.ExcludedFilesAndFoldersOnLeft) &&
                   ExcludedFilesAndFoldersOnRight.SequenceEqual(other.ExcludedFilesAndFoldersOnRight) &&
                   IsToExcludeAllLeftSubfolders == other.IsToExcludeAllLeftSubfolders &&
                   IsToExcludeAllRightSubfolders == other.IsToExcludeAllRightSubfolders &&
                   string.Equals(LeftHomeDir, other.LeftHomeDir) &&
                   string.Equals(RightHomeDir, other.RightHomeDir);
        }
        #endregion

        #region ISettings members
        /// <summary>
        /// Sets all the settings to their default values.
        /// </summary>
        public void SetDefaults()
        {
            IsEnabled = false;
            // New lists are assigned rather than cleared, so a list already handed out by the
            // getter is not emptied.
            ExcludedFilesAndFoldersOnLeft = new List<string>();
            ExcludedFilesAndFoldersOnRight = new List<string>();
            IsToExcludeAllLeftSubfolders = false;
            IsToExcludeAllRightSubfolders = false;
            // These are empty rather than null, so Equals and Clone behave the same on a freshly
            // reset instance.
            LeftHomeDir = string.Empty;
            RightHomeDir = string.Empty;
        }
        #endregion
    }
}
