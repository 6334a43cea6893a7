/*
 * Holds the settings of a filter that picks files by size: an on/off switch, an include-or-exclude
 * choice, a comparison mode, and two limits that each have their own unit. The parameterless
 * constructor fills in defaults through SetDefaults. Clone makes a separate copy, and Equals
 * compares every property, so two instances match only when all seven agree.
 */
namespace TransferProfiles.TransferFilters
{
    using System;
    using SettingsContract;

    [Serializable]
    public class FileSizeFilterSettings : ISettings
    {
        public bool IsEnabled { get; set; }
        public SelectionType SelectionType { get; set; }
        public FileSizeComparisonMode ComparisonMode { get; set; }
        public int LowerLimit { get; set; }
        public FileSizeUnit LowerLimitUnit { get; set; }
        public int UpperLimit { get; set; }
        public FileSizeUnit UpperLimitUnit { get; set; }

        public FileSizeFilterSettings() { SetDefaults(); }

        public object Clone()
        {
            return new FileSizeFilterSettings
                       {
                           IsEnabled = IsEnabled,
                           SelectionType = SelectionType,
                           ComparisonMode = ComparisonMode,
                           LowerLimit = LowerLimit,
                           LowerLimitUnit = LowerLimitUnit,
                           UpperLimit = UpperLimit,
                           UpperLimitUnit = UpperLimitUnit
                       };
        }

        /// <summary>
        /// An argument of any other ISettings type, or null, becomes null through the as cast and
        /// so compares unequal.
        /// </summary>
        public bool Equals(ISettings other) { return Equals(other as FileSizeFilterSettings); }

        private bool Equals(FileSizeFilterSettings other)
        {
            if (ReferenceEquals(null, other)) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            // Limits and units are compared separately, so the same size written with a different
            // number and unit counts as a change.
            return
                IsEnabled == other.IsEnabled &&
                SelectionType == other.SelectionType &&
                ComparisonMode == other.ComparisonMode &&
                LowerLimit == other.LowerLimit &&
                LowerLimitUnit == other.LowerLimitUnit &&
                UpperLimit == other.UpperLimit &&
                UpperLimitUnit == other.UpperLimitUnit;
        }

        public void SetDefaults()
        {
            IsEnabled = false;
            SelectionType = SelectionType.Include;
            ComparisonMode = FileSizeComparisonMode.Between;
            LowerLimit = 1;
            LowerLimitUnit = FileSizeUnit.Mb;
            UpperLimit = 2;
            UpperLimitUnit = FileSizeUnit.Mb;
        }
    }
}
