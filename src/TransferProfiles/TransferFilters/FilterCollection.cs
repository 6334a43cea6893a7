/*
 * Groups the five filter settings objects of a transfer profile and passes each ISettings
 * operation down to them. The constructor creates every member before SetDefaults resets them.
 * Clone builds a new collection from the clones of each member, and Equals holds only when all
 * five members report equality.
 */
namespace TransferProfiles.TransferFilters
{
    using System;
    using SettingsContract;

    [Serializable]
    public class FilterCollection : IFilterCollection
    {
        public ExcludeFilesAndFoldersFilterSettings ExcludeFilesAndFoldersFilterSettings { get; set; }
        public ModificationDateFilterSettings ModificationDateFilterSettings { get; set; }
        public FileSizeFilterSettings FileSizeFilterSettings { get; set; }
        public FileNameFilterSettings FileNameFilterSettings { get; set; }
        public FileTypeFilterSettings FileTypeFilterSettings { get; set; }

        public FilterCollection()
        {
            ExcludeFilesAndFoldersFilterSettings = new ExcludeFilesAndFoldersFilterSettings();
            ModificationDateFilterSettings = new ModificationDateFilterSettings();
            FileSizeFilterSettings = new FileSizeFilterSettings();
            FileNameFilterSettings = new FileNameFilterSettings();
            FileTypeFilterSettings = new FileTypeFilterSettings();

            // SetDefaults only resets objects that already exist, so it must run after the five
            // assignments above.
            SetDefaults();
        }

        public object Clone()
        {
            // Each member's Clone returns object, so the as casts restore the typed property.
            // Every member must be non-null here or the call throws.
            return new FilterCollection
                       {
                           ExcludeFilesAndFoldersFilterSettings =
                               ExcludeFilesAndFoldersFilterSettings.Clone() as ExcludeFilesAndFoldersFilterSettings,
                           ModificationDateFilterSettings =
                               ModificationDateFilterSettings.Clone() as ModificationDateFilterSettings,
                           FileSizeFilterSettings = FileSizeFilterSettings.Clone() as FileSizeFilterSettings,
                           FileNameFilterSettings = FileNameFilterSettings.Clone() as FileNameFilterSettings,
                           FileTypeFilterSettings = FileTypeFilterSettings.Clone() as FileTypeFilterSettings
                       };
        }

        /// <summary>
        /// Accepts any IFilterCollection, not just this class, so another implementation with equal
        /// members also compares equal. Other ISettings types become null and return false.
        /// </summary>
        public bool Equals(ISettings other) { return Equals(other as IFilterCollection); }

        private bool Equals(IFilterCollection other)
        {
            if (ReferenceEquals(null, other)) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            // Comparison stops at the first member that differs, and each member compares itself,
            // so what counts as equal is decided inside the five settings types.
            return
                ExcludeFilesAndFoldersFilterSettings.Equals(other.ExcludeFilesAndFoldersFilterSettings) &&
                ModificationDateFilterSettings.Equals(other.ModificationDateFilterSettings) &&
                FileSizeFilterSettings.Equals(other.FileSizeFilterSettings) &&
                FileNameFilterSettings.Equals(other.FileNameFilterSettings) &&
                FileTypeFilterSettings.Equals(other.FileTypeFilterSettings);
        }

        public void SetDefaults()
        {
            ExcludeFilesAndFoldersFilterSettings.SetDefaults();
            ModificationDateFilterSettings.SetDefaults();
            FileSizeFilterSettings.SetDefaults();
            FileNameFilterSettings.SetDefaults();
            FileTypeFilterSettings.SetDefaults();
        }
    }
}
