/*
 * Declares the enums and the interface that describe a transfer schedule: its trigger type, the
 * outcome of its last run and whether it was created or modified. ITransferSchedule refers to its
 * profile by ProfileGuid and ProfileName, and holds the last-run status both as a string and as
 * the LastRunStatus enum.
 */
namespace TransferProfiles.Schedules
{
    using System;

    /// <summary>
    /// Values are powers of two, so change types combine bitwise: CreatedOrModified | Deleted is 5,
    /// and None, 0, means no change type.
    /// </summary>
    [Flags]
    public enum FileSystemItemChangeType
    {
        None = 0,
        CreatedOrModified = 1,
        Renamed = 2,
        Deleted = 4,
    }

    public enum LastRunStatus
    {
        None = 0,
        Empty = 1,
        Running = 2,
        Completed = 3,
        StoppedManually = 4,
        ApplicationClosedByWindows = 5,
        MonitoringSkipped = 6,
        SkippedTransferInProgress = 7,
    }

    /// <summary>
    /// Created | Modified gives 3, so a schedule can be marked as both at once.
    /// </summary>
    [Flags]
    public enum ScheduleState
    {
        None = 0,
        Created = 1,
        Modified = 2,
    }

    public enum ScheduleType
    {
        None = 0,
        Once = 1,
        EveryNDays = 2,
        EveryNMinutes = 3,
        EveryNHours = 4,
        Monthly = 5,
        Weekly = 6,
        OnFolderChange = 7,
        OnLaunch = 8,
    }

    public interface ITransferSchedule : ICloneable
    {
        string Name { get; set; }

        string Guid { get; set; }

        string ProfileGuid { get; set; }

        string ProfileName { get; set; }

        DateTime LastRuntime { get; set; }

        /// <summary>
        /// NextRuntime is a string, while LastRuntime is a DateTime.
        /// </summary>
        string NextRuntime { get; set; }

        string ScheduleTriggerType { get; }

        ScheduleType ScheduleType { get; set; }

        string LastRunStatus { get; set; }

        LastRunStatus LastRunStatusEnum { get; set; }

        bool IsToPerformAutomatedTransfer { get; set; }

        string Report { get; set; }

        ScheduleState State { get; set; }

        string ProductLongName { get; }

        bool AreCriticalSettingsEqual(ITransferSchedule schedule);
    }
}
