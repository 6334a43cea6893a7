/*
 * Holds the settings of a filter by modification date: an on/off switch, an include-or-exclude
 * choice, a duration range, a day count and an interval type. The constructor applies SetDefaults,
 * and Clone copies every property into a new instance. Equals holds only when all five properties
 * match.
 */
namespace TransferProfiles.TransferFilters
{
    using System;
    using SettingsContract;

    [Serializable]
    public class ModificationDateFilterSettings : ISettings
    {
        public bool IsEnabled { get; set; }
        public SelectionType SelectionType { get; set; }
        public DurationRange DurationRange { get; set; }
        public int NumberOfDays { get; set; }
        public IntervalType IntervalType { get; set; }

        public ModificationDateFilterSettings() { SetDefaults(); }

        /// <summary>
        /// By default the filter is off and includes files in the Today range, with a count of 1 in
        /// Days.
        /// </summary>
        public void SetDefaults()
        {
            IsEnabled = false;
            SelectionType = SelectionType.Include;
            DurationRange = DurationRange.Today;
            NumberOfDays = 1;
            IntervalType = IntervalType.Days;
        }

        public object Clone()
        {
            return new ModificationDateFilterSettings
                       {
                           IsEnabled = IsEnabled,
                           SelectionType = SelectionType,
                           DurationRange = DurationRange,
                           NumberOfDays = NumberOfDays,
                           IntervalType = IntervalType
                       };
        }

        /// <summary>
        /// Null, or an ISettings of another type, becomes null through the as cast and returns
        /// false.
        /// </summary>
        public bool Equals(ISettings other) { return Equals(other as ModificationDateFilterSettings); }

        private bool Equals(ModificationDateFilterSettings other)
        {
            if (ReferenceEquals(null, other)) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            return
                IsEnabled == other.IsEnabled &&
                SelectionType == other.SelectionType &&
                DurationRange == other.DurationRange &&
                NumberOfDays == other.NumberOfDays &&
                IntervalType == other.IntervalType;
        }
    }
}
