/*
 * Declares the enums that filters and delete options use for date ranges, name matching, size
 * comparison, size units and interval units. It also declares IFilterCollection, which holds one
 * settings object for each of five filter kinds and, like the other settings contracts, can be
 * cloned and compared.
 */
namespace TransferProfiles.TransferFilters
{
    using System;
    using SettingsContract;

    public enum DurationRange
    {
        Today = 0,
        InTheLast = 1,
        AndOlderThan = 2,
    }

    public enum FileNameMatchingMode
    {
        BeginningWith = 0,
        EndingWith = 1,
        Containing = 2,
        MatchUsingWildcards = 3,
    }

    public enum FileSizeComparisonMode
    {
        Between = 0,
        GreaterThan = 1,
        LesserThan = 2,
        EqualTo = 3,
    }

    public enum FileSizeUnit
    {
        Kb = 0,
        Mb = 1,
        Gb = 2,
    }

    public enum IntervalType
    {
        Days = 0,
        Hours = 1,
        Minutes = 2,
    }

    public enum SelectionType
    {
        Include = 0,
        Exclude = 1,
    }

    public interface IFilterCollection : ISettings, ICloneable, IEquatable<ISettings>
    {
        /// <summary>
        /// Unlike the delete-option members, these properties are typed by concrete classes rather
        /// than by interfaces.
        /// </summary>
        ExcludeFilesAndFoldersFilterSettings ExcludeFilesAndFoldersFilterSettings { get; set; }

        ModificationDateFilterSettings ModificationDateFilterSettings { get; set; }

        FileSizeFilterSettings FileSizeFilterSettings { get; set; }

        FileNameFilterSettings FileNameFilterSettings { get; set; }

        FileTypeFilterSettings FileTypeFilterSettings { get; set; }
    }
}
