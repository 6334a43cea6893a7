/*
 * Declares the contracts a transfer profile is built from. ITransferProfile holds identity and the
 * left and right client settings, and IAutomatedTransferProfile extends it with schedules,
 * filters, delete and rename options, actions to perform and report settings. Report output is
 * described twice: by the get-only ITransferReportSettings, which has a single ReportSaveLocation,
 * and by ITransferReportSettingsNew, whose independent booleans let saving to a PC path, uploading
 * to FTP and emailing be combined. Apart from the two profile interfaces, every interface here
 * extends ISettings, ICloneable and IEquatable<ISettings>.
 */
namespace TransferProfiles
{
    using System;
    using System.Collections.Generic;
    using FtpTransferCore.ClientSettings;
    using FtpTransferCore.FtpComponentContract;
    using SettingsContract;
    using TransferProfiles.BeforeAfterTransferActions;
    using TransferProfiles.DeleteOptions;
    using TransferProfiles.RenameFile;
    using TransferProfiles.Schedules;
    using TransferProfiles.TransferFilters;

    public interface IAutomatedTransferProfile : ITransferProfile, ICloneable
    {
        ITransferReportSettings TransferReportSettings { get; set; }

        IAutomatedTransferSettings AutomatedTransferSettings { get; set; }

        FtpTransferCore.TransferRequest.FileConflictResolution FileConflictResolution { get; set; }

        /// <summary>
        /// Schedules has only a getter, so callers change the schedules through the returned IList
        /// rather than by replacing it.
        /// </summary>
        IList<ITransferSchedule> Schedules { get; }

        IFilterCollection FilterCollection { get; set; }

        bool IsToSaveTransferReport { get; set; }

        bool IsToTurnOffComputerAfterComplete { get; set; }

        DateTime TransferBeginTime { get; set; }

        /// <summary>
        /// RunStatus is free text and LastRunStatus is the enum form, and the two are separate
        /// members, so this contract does not keep them in step.
        /// </summary>
        string RunStatus { get; set; }

        bool HasSchedules { get; }

        List<TransferReportInfo> TransferReports { get; set; }

        string LastRunReport { get; set; }

        ITransferReportSettingsNew TransferReportSettingsNew { get; set; }

        /// <summary>
        /// Delete options are held per side, matching the left and right client settings on
        /// ITransferProfile.
        /// </summary>
        IDeleteOptionSettings LeftDeleteOptionSettings { get; set; }

        IDeleteOptionSettings RightDeleteOptionSettings { get; set; }

        ITransferSchedule GetRunningSchedule();

        /// <summary>
        /// The list can be replaced as a whole, or one entry can be added through
        /// AddActionToPerform.
        /// </summary>
        IList<IActionToPerform> ActionsToPerform { get; set; }

        IList<IRenameFileSettings> RenameFileSettings { get; set; }

        void AddActionToPerform(IActionToPerform actionToPerform);

        AutomatedTransferLastRunStatus LastRunStatus { get; set; }
    }

    public interface IEmailSettings : ISettings, ICloneable, IEquatable<ISettings>
    {
        string From { get; }

        string To { get; }

        string Subject { get; }

        string OutgoingMailServer { get; }

        /// <summary>
        /// The type is fully qualified because, inside this namespace, the bare name ConnectionType
        /// resolves to the endpoint-pair enum TransferProfiles.ConnectionType.
        /// </summary>
        Email.Contract.ConnectionType ConnectionType { get; }

        int MailServerPort { get; }

        string MailServerUsername { get; }

        string MailServerPassword { get; }

        bool IsAuthenticationRequired { get; }
    }

    public interface IFtpConnectionSettingsEx : ISettings, ICloneable, IEquatable<ISettings>
    {
        string FtpPath { get; set; }

        bool IsToOverwriteReports { get; set; }

        IFtpConnectionSettings FtpConnectionSettings { get; set; }
    }

    public interface ILocalSettings : ISettings, ICloneable, IEquatable<ISettings>
    {
        bool IsToOverwriteReports { get; set; }

        string LocalPath { get; set; }
    }

    public interface ITransferProfile : ICloneable
    {
        string ProfileGuid { get; }

        string Name { get; set; }

        DateTime LastConnectedDateTime { get; set; }

        IClientSettings LeftFileManagerSettings { get; set; }

        IClientSettings RightFileManagerSettings { get; set; }

        bool AreClientSettingsEqual(ITransferProfile transferProfile);

        ConnectionType GetConnectionType();
    }

    public interface ITransferReportSettings : ISettings, ICloneable, IEquatable<ISettings>
    {
        SaveReportAction SaveReportAction { get; }

        ReportSaveLocation ReportSaveLocation { get; }

        string LocalPath { get; }

        /// <summary>
        /// FtpPath is the only member of ITransferReportSettings with a setter, so it is the only
        /// one that can change through this interface.
        /// </summary>
        string FtpPath { get; set; }

        bool IsToOverwriteReports { get; }

        IFtpConnectionSettings FtpConnectionSettings { get; }

        IEmailSettings EmailSettings { get; }
    }

    public interface ITransferReportSettingsNew : ISettings, ICloneable, IEquatable<ISettings>
    {
        bool IsToSaveReportOnTransferCompleted { get; set; }

        SaveReportAction SaveReportAction { get; set; }

        bool IsToSaveReportWhenNoFilesToTransfer { get; set; }

        bool IsToSaveReportWhenTransferFailedToStart { get; set; }

        bool IsToSaveReportWhenTransferManuallyStopped { get; set; }

        /// <summary>
        /// Each destination flag is a separate boolean, so any mix of PC, FTP and email output can
        /// be set together, with its details in the matching settings object below.
        /// </summary>
        bool IsToSaveReportOnPcLocaton { get; set; }

        bool IsToUploadReportOnFtpServer { get; set; }

        bool IsToSendReportAsEmail { get; set; }

        ILocalSettings LocalSettings { get; set; }

        IFtpConnectionSettingsEx FtpConnectionSettingsEx { get; set; }

        IEmailSettings EmailSettings { get; set; }
    }
}
