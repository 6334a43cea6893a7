/*
 * Holds the settings of a filter by file extension: an on/off switch plus lists of included and
 * excluded extensions, both empty by default. Clone builds new lists, so editing a copy's lists
 * leaves the source untouched.
 */
namespace TransferProfiles.TransferFilters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SettingsContract;

    [Serializable]
    public class FileTypeFilterSettings : ISettings
    {
        public bool IsEnabled { get; set; }
        public List<String> IncludedExtensions { get; set; }
        public List<String> ExcludedExtensions { get; set; }

        public FileTypeFilterSettings() { SetDefaults(); }

        public void SetDefaults()
        {
            IsEnabled = false;
            IncludedExtensions = new List<String>();
            ExcludedExtensions = new List<String>();
        }

        public object Clone()
        {
            return new FileTypeFilterSettings()
                       {
                           IsEnabled = IsEnabled,
                           IncludedExtensions = new List<String>(IncludedExtensions),
                           ExcludedExtensions = new List<String>(ExcludedExtensions)
                       };
        }

        public bool Equals(ISettings other) { return Equals(other as FileTypeFilterSettings); }

        private bool Equals(FileTypeFilterSettings other)
        {
            if (ReferenceEquals(null, other)) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            // SequenceEqual compares the lists item by item in order, so the same extensions in
            // another order count as different. Both lists must be non-null or the call throws.
            return IsEnabled == other.IsEnabled &&
                   IncludedExtensions.SequenceEqual(other.IncludedExtensions) &&
                   ExcludedExtensions.SequenceEqual(other.ExcludedExtensions);
        }
    }
}
