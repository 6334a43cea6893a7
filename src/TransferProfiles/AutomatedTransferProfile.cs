/*
 * Holds one automated transfer profile: the settings for both endpoints, the report, delete,
 * filter, rename and before/after action options, and the schedules that run it. The constructor
 * gives each profile a fresh GUID and creates the collections, so members such as HasSchedules and
 * Clone can enumerate them without null checks. Schedules are attached through AddSchedule, which
 * stamps each one with this profile's GUID and name, and the Name setter keeps those names in
 * step. Clone copies the settings into a profile with its own GUID, and AreClientSettingsEqual
 * compares settings while ignoring name, GUID and schedules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FtpTransferCore;
using FtpTransferCore.ClientSettings;
using SettingsContract;
using TransferProfiles.BeforeAfterTransferActions;
using TransferProfiles.DeleteOptions;
using TransferProfiles.RenameFile;
using TransferProfiles.Schedules;
using TransferProfiles.TransferFilters;

namespace TransferProfiles
{
    [Serializable]
    public class AutomatedTransferProfile : IAutomatedTransferProfile
    {
        /// <summary>
        /// Backing field for Name; going through the property instead also renames every attached
        /// schedule.
        /// </summary>
        private string _name;

        /// <summary>
        /// Set only in the constructor, so every instance, clones included, gets a GUID of its own.
        /// </summary>
        public string ProfileGuid { get; private set; }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                // The constructor assigns Name before it creates Schedules, so the list is still
                // null on that first call and this guard avoids a NullReferenceException.
                if (Schedules == null) { return; }

                foreach (var schedule in Schedules)
                {
                    // Each schedule keeps its own copy of the profile name, so a rename is pushed
                    // to all of them.
                    schedule.ProfileName = value;
                }
            }
        }
        public DateTime LastConnectedDateTime { get; set; }
        public IClientSettings LeftFileManagerSettings { get; set; }
        public IClientSettings RightFileManagerSettings { get; set; }
        public bool IsToSaveTransferReport { get; set; }
        public bool IsToTurnOffComputerAfterComplete { get; set; }
        public ITransferReportSettings TransferReportSettings { get; set; }
        public ITransferReportSettingsNew TransferReportSettingsNew { get; set; }
        public IDeleteOptionSettings LeftDeleteOptionSettings { get; set; }
        public IDeleteOptionSettings RightDeleteOptionSettings { get; set; }
        public IAutomatedTransferSettings AutomatedTransferSettings { get; set; }
        public TransferRequest.FileConflictResolution FileConflictResolution { get; set; }
        public IList<ITransferSchedule> Schedules { get; private set; }
        public IFilterCollection FilterCollection { get; set; }
        public DateTime TransferBeginTime { get; set; }
        public string RunStatus { get; set; }
        /// <summary>
        /// True when at least one schedule is attached; Schedules must not be null here.
        /// </summary>
        public bool HasSchedules { get { return Schedules.Any(); } }
        public List<TransferReportInfo> TransferReports { get; set; }
        public string LastRunReport { get; set; }
        public IList<IActionToPerform> ActionsToPerform { get; set; }
        public IList<IRenameFileSettings> RenameFileSettings { get; set; }
        public AutomatedTransferLastRunStatus LastRunStatus { get; set; }

        public AutomatedTransferProfile(string profileName, IClientSettings leftClientSettings, IClientSettings rightClientSettings)
        {
            ProfileGuid = CreateGuid();
            Name = profileName;
            LeftFileManagerSettings = leftClientSettings;
            RightFileManagerSettings = rightClientSettings;
            TransferReports = new List<TransferReportInfo>();
            // Only TransferReportSettingsNew gets a default instance; AreClientSettingsEqual and
            // Clone use only that one and leave TransferReportSettings out.
            TransferReportSettings = null;
            TransferReportSettingsNew = new TransferReportSettingsNew();
            LeftDeleteOptionSettings = new DeleteOptionSettings();
            RightDeleteOptionSettings = new DeleteOptionSettings();
            Schedules = new List<ITransferSchedule>();
            ActionsToPerform = new List<IActionToPerform>();
            RenameFileSettings = new List<IRenameFileSettings>();
            LastRunStatus = AutomatedTransferLastRunStatus.Empty;
        }

        private static string CreateGuid()
        {
            return Guid.NewGuid().ToString();
        }

        public bool AreClientSettingsEqual(ITransferProfile transferProfile)
        {
            // Any other ITransferProfile type, or null, gives false. The constructor leaves
            // AutomatedTransferSettings and FilterCollection null, so both must be set on this
            // profile before this is called, because their Equals is invoked on them. Name,
            // ProfileGuid, Schedules, TransferReports and run-state fields are not compared.
            var profile = transferProfile as AutomatedTransferProfile;
            return profile != null
                   && LeftFileManagerSettings.Equals(profile.LeftFileManagerSettings)
                   && RightFileManagerSettings.Equals(profile.RightFileManagerSettings)
                   && AutomatedTransferSettings.Equals(profile.AutomatedTransferSettings)
                   && FileConflictResolution.Equals(profile.FileConflictResolution)
                   && IsToSaveTransferReport.Equals(profile.IsToSaveTransferReport)
                   && IsToTurnOffComputerAfterComplete.Equals(profile.IsToTurnOffComputerAfterComplete)
                   && TransferReportSettingsNew.Equals(profile.TransferReportSettingsNew)
                   && LeftDeleteOptionSettings.Equals(profile.LeftDeleteOptionSettings)
                   && RightDeleteOptionSettings.Equals(profile.RightDeleteOptionSettings)
                   && FilterCollection.Equals(profile.FilterCollection)
                   && ActionsToPerform.SequenceEqual<ISettings>(profile.ActionsToPerform)
                   && RenameFileSettings.SequenceEqual<ISettings>(profile.RenameFileSettings);
        }

        /// <summary>
        /// The left settings are tested first, then the right ones. Any settings that are not
        /// local, mobile or remote PC, null included since "is" is false for null, count as FTP.
        /// For example, mobile on the left and an unknown type on the right gives MobileToFtp.
        /// </summary>
        public ConnectionType GetConnectionType()
        {
            if (LeftFileManagerSettings is LocalClientSettings)
            {
                if (RightFileManagerSettings is LocalClientSettings) { return ConnectionType.PcToPc; }
                if (RightFileManagerSettings is MobileClientSettings) { return ConnectionType.PcToMobile; }
                if (RightFileManagerSettings is RemotePcClientSettings) { return ConnectionType.PcToRemotePc; }
                return ConnectionType.PcToFtp;
            }
            if (LeftFileManagerSettings is MobileClientSettings)
            {
                if (RightFileManagerSettings is LocalClientSettings) { return ConnectionType.MobileToPc; }
                if (RightFileManagerSettings is MobileClientSettings) { return ConnectionType.MobileToMobile; }
                if (RightFileManagerSettings is RemotePcClientSettings) { return ConnectionType.MobileToRemotePc; }
                return ConnectionType.MobileToFtp;
            }
            if (LeftFileManagerSettings is RemotePcClientSettings)
            {
                if (RightFileManagerSettings is LocalClientSettings) { return ConnectionType.RemotePcToPc; }
                if (RightFileManagerSettings is MobileClientSettings) { return ConnectionType.RemotePcToMobile; }
                if (RightFileManagerSettings is RemotePcClientSettings) { return ConnectionType.RemotePcToRemotePc; }
                return ConnectionType.RemotePcToFtp;
            }
            if (RightFileManagerSettings is LocalClientSettings) { return ConnectionType.FtpToPc; }
            if (RightFileManagerSettings is MobileClientSettings) { return ConnectionType.FtpToMobile; }
            if (RightFileManagerSettings is RemotePcClientSettings) { return ConnectionType.FtpToRemotePc; }
            return ConnectionType.FtpToFtp;
        }

        public object Clone()
        {
            // The constructor supplies a new GUID, empty lists and an Empty LastRunStatus.
            // TransferReports, RunStatus, LastRunReport, LastConnectedDateTime and
            // TransferBeginTime are not copied, so the clone starts with their defaults. The "as"
            // casts yield null if a Clone returns some other type, and FilterCollection and
            // AutomatedTransferSettings must be non-null here.
            var profile = new AutomatedTransferProfile(Name, LeftFileManagerSettings.Clone(), RightFileManagerSettings.Clone())
                              {
                                  FilterCollection = FilterCollection.Clone() as IFilterCollection,
                                  FileConflictResolution = FileConflictResolution,
                                  AutomatedTransferSettings = AutomatedTransferSettings.Clone() as IAutomatedTransferSettings,
                                  IsToSaveTransferReport = IsToSaveTransferReport,
                                  IsToTurnOffComputerAfterComplete = IsToTurnOffComputerAfterComplete,
                                  TransferReportSettingsNew = TransferReportSettingsNew.Clone() as ITransferReportSettingsNew,
                                  LeftDeleteOptionSettings = LeftDeleteOptionSettings.Clone() as IDeleteOptionSettings,
                                  RightDeleteOptionSettings = RightDeleteOptionSettings.Clone() as IDeleteOptionSettings
                              };

            if (HasSchedules)
            {
                // Replaces the empty list from the constructor. AddSchedule re-stamps each cloned
                // schedule with the new profile's GUID and name, so none of them still points at
                // the source profile.
                profile.Schedules = new List<ITransferSchedule>();
                foreach (var schedule in Schedules)
                {
                    profile.AddSchedule(schedule.Clone() as ITransferSchedule);
                }
            }

            if (ActionsToPerform.Any())
            {
                profile.ActionsToPerform = new List<IActionToPerform>();
                foreach (var actionToPerform in ActionsToPerform)
                {
                    // A direct cast, unlike the "as" casts above, so a Clone that returns the
                    // wrong type throws InvalidCastException instead of adding null.
                    profile.AddActionToPerform((IActionToPerform)actionToPerform.Clone());
                }
            }
            if (RenameFileSettings.Any())
            {
                profile.RenameFileSettings = new List<IRenameFileSettings>();
                foreach (var renameFileSetting in RenameFileSettings)
                {
                    // Goes through the private helper, because RenameFileSettings has no other add
                    // method.
                    profile.AddRenameFileSettings((IRenameFileSettings)renameFileSetting.Clone());
                }
            }
            return profile;
        }

        public void AddActionToPerform(IActionToPerform actionToPerform)
        {
            ActionsToPerform.Add(actionToPerform);
        }

        public ITransferSchedule GetSchedule(string scheduleGuid)
        {
            // Returns null when no schedule's Guid matches, including when the list is empty.
            return Schedules.FirstOrDefault(schedule => schedule.Guid.Equals(scheduleGuid));
        }
        public void AddSchedule(ITransferSchedule schedule)
        {
            // Stamps ownership on the schedule before adding it, so the schedule can be traced
            // back to this profile by GUID and name.
            schedule.ProfileGuid = ProfileGuid;
            schedule.ProfileName = Name;
            Schedules.Add(schedule);
        }
        /// <summary>
        /// Only Clone calls this helper.
        /// </summary>
        private void AddRenameFileSettings(IRenameFileSettings renameFileSettings)
        {
            RenameFileSettings.Add(renameFileSettings);
        }
        public void RemoveSchedule(ITransferSchedule schedule)
        {
            // A null argument is ignored, and so is a schedule that is not in the list, since the
            // result of Remove is discarded. A removed schedule keeps its ProfileGuid and
            // ProfileName.
            if (schedule != null)
            {
                Schedules.Remove(schedule);
            }
        }

        public ITransferSchedule GetRunningSchedule()
        {
            // Returns the first schedule whose last run status is Running, or null if there is
            // none. The enum is written with its full namespace because, inside this class,
            // Schedules resolves to the property.
            return Schedules.FirstOrDefault(schedule => schedule.LastRunStatusEnum.Equals(TransferProfiles.Schedules.LastRunStatus.Running));
        }

        public bool IsAnyActionToPerform()
        {
            // Same check as HasSchedules, but for before/after actions; ActionsToPerform must not
            // be null.
            return ActionsToPerform.Any();
        }
    }
}
