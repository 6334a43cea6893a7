/*
 * Declares the settings contract for deleting files: one flag for empty folders plus four
 * criterion blocks, for modification date, size, name and type. Every interface here extends
 * ISettings, ICloneable and IEquatable<ISettings>, so the whole set and each block can be copied
 * and compared as a unit. Each criterion block carries its own IsEnabled flag, and their
 * enum-typed members reuse the enums from TransferProfiles.TransferFilters.
 */
namespace TransferProfiles.DeleteOptions
{
    using System;
    using System.Collections.Generic;
    using SettingsContract;
    using TransferProfiles.TransferFilters;

    public interface IDeleteOptionSettings : ISettings, ICloneable, IEquatable<ISettings>
    {
        bool IsToDeleteEmptyFolders { get; set; }

        IModificationDateDeleteOptionSettings ModificationDateSettings { get; set; }

        IFileSizeDeleteOptionSettings FileSizeSettings { get; set; }

        IFileNameDeleteOptionSettings FileNameSettings { get; set; }

        IFileTypeDeleteOptionSettings FileTypeSettings { get; set; }
    }

    public interface IFileNameDeleteOptionSettings : ISettings, ICloneable, IEquatable<ISettings>
    {
        bool IsEnabled { get; set; }

        FileNameMatchingMode FileNameMatchingMode { get; set; }

        string MatchText { get; set; }
    }

    public interface IFileSizeDeleteOptionSettings : ISettings, ICloneable, IEquatable<ISettings>
    {
        bool IsEnabled { get; set; }

        FileSizeComparisonMode ComparisonMode { get; set; }

        /// <summary>
        /// The limits are plain ints, and each has its own unit, so the lower and upper limits may
        /// use different units, such as 500 with Kb and 2 with Mb.
        /// </summary>
        int LowerLimit { get; set; }

        FileSizeUnit LowerLimitUnit { get; set; }

        int UpperLimit { get; set; }

        FileSizeUnit UpperLimitUnit { get; set; }
    }

    public interface IFileTypeDeleteOptionSettings : ISettings, ICloneable, IEquatable<ISettings>
    {
        bool IsEnabled { get; set; }

        /// <summary>
        /// The extension list has a setter and is a mutable List&lt;string&gt;, so callers can
        /// replace it or edit it in place.
        /// </summary>
        List<string> FileExtensionsToDelete { get; set; }
    }

    public interface IModificationDateDeleteOptionSettings : ISettings, ICloneable, IEquatable<ISettings>
    {
        bool IsEnabled { get; set; }

        DurationRange DurationRange { get; set; }

        int NumberOfDays { get; set; }

        IntervalType IntervalType { get; set; }
    }
}
