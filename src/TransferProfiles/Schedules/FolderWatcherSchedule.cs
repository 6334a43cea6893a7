using System;
using System.ComponentModel;
using AutomationResourceHelpers;

namespace TransferProfiles.Schedules
{
    /// <summary>
    /// Folder Watcher schedule.
    /// WARNING: Please, do not change class data member names and container names as it will affect already saved schedules."
    /// </summary>
    [Serializable]
    public sealed class FolderWatcherSchedule : ITransferSchedule, ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// Profile name to which this schedule is bound.
        /// </summary>
        private string _profileName;

        /// <summary>
        /// Last run status as a string.
        /// </summary>
        private string _lastRunStatus;

        /// <summary>
        /// Last run status as enum.
        /// </summary>
        private LastRunStatus _lastRunStatusEnum;

        /// <summary>
        /// Last run date time.
        /// </summary>
        private DateTime _lastRuntime;

        /// <summary>
        /// Next schedule run date time.
        /// </summary>
        private string _nextRuntime;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes PropertyChanged event handler.
        /// </summary>
        /// <param name="propertyName">Name of the changed property of this instance of class.</param>
        private void OnPropertyChanged(string propertyName)
        {
            // Copy the delegate first so that a handler removed between the null check and the
            // call cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Product's long name.
        /// Under this fully qualified name schedules will be registered as tasks in Windows Scheduler.
        /// </summary>
        public string ProductLongName => Constants.ProductLongName;

        /// <summary>
        /// Schedule name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Schedule unique identification number.
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Profile Guid to which this schedule is bound.
        /// </summary>
        public string ProfileGuid { get; set; }

        /// <summary>
        /// Profile name to which this schedule is bound.
        /// </summary>
        public string ProfileName
        {
            get { return _profileName; }
            set
            {
                _profileName = value;
                // This setter raises PropertyChanged on every assignment, even when the value is
                // unchanged. The other notifying setters behave the same way.
                OnPropertyChanged("ProfileName");
            }
        }

        /// <summary>
        /// Last schedule run date time.
        /// </summary>
        public DateTime LastRuntime
        {
            get { return _lastRuntime; }
            set
            {
                _lastRuntime = value;
                OnPropertyChanged("LastRuntime");
            }
        }

        /// <summary>
        /// Schedule next run date time.
        /// </summary>
        public string NextRuntime
        {
            get { return _nextRuntime; }
            set
            {
                _nextRuntime = value;
                OnPropertyChanged("NextRuntime");
            }
        }

        /// <summary>
        /// Schedule daily trigger as a string.
        /// </summary>
        public string ScheduleTriggerType { get; private set; }

        /// <summary>
        /// Schedule trigger type.
        /// </summary>
        public ScheduleType ScheduleType { get; set; }

        /// <summary>
        /// Last run state as string.
        /// </summary>
        public string LastRunStatus
        {
            get { return _lastRunStatus; }
            set
            {
                _lastRunStatus = value;
                OnPropertyChanged("LastRunStatus");
            }
        }

        /// <summary>
        /// Last run state as enum.
        /// </summary>
        public LastRunStatus LastRunStatusEnum
        {
            get { return _lastRunStatusEnum; }
            set
            {
                _lastRunStatusEnum = value;
                OnPropertyChanged("LastRunStatusEnum");
            }
        }

        /// <summary>
        /// Whether to transfer file(s).
        /// </summary>
        public bool IsToPerformAutomatedTransfer { get; set; }

        /// <summary>
        /// Report to email.
        /// </summary>
        public string Report { get; set; }

        /// <summary>
        /// Schedule state.
        /// </summary>
        public ScheduleState State { get; set; }

        /// <summary>
        /// Folder to watch path.
        /// </summary>
        public string FolderToWatch { get; set; }

        /// <summary>
        /// Change file or folder types to watch.
        /// </summary>
        public FileSystemItemChangeType FileSystemItemChangeTypes { get; set; }

        /// <summary>
        /// Whether to include sub-folders.
        /// </summary>
        public bool IsIncludeSubFolders { get; set; }

        /// <summary>
        /// Waiting time in minutes before transferring file(s).
        /// </summary>
        public int WaitMinutes { get; set; }

        /// <summary>
        /// Expire date of schedule.
        /// </summary>
        public DateTime ExpireDate { get; set; }

        /// <summary>
        /// Whether expire date option is enabled.
        /// </summary>
        public bool EnableExpireDate { get; set; }

        /// <summary>
        /// Indicates whether folder watcher is monitoring for item or folder changes.
        /// This property helps to know whether folder watcher must be re-initialized.
        /// </summary>
        public bool IsMonitoring { get; set; }

        /// <summary>
        /// Indicates whether schedule has expired.
        /// </summary>
        public bool IsExpired { get { return EnableExpireDate && DateTime.Now > ExpireDate; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderWatcherSchedule"/> class.
        /// </summary>
        public FolderWatcherSchedule()
        {
            // Each new instance gets a fresh task name as its Guid. Clone() does not assign Guid,
            // so a copy never shares the Guid of its source.
            Guid = GetTaskName();
            // The enum is qualified in full because, inside this class, LastRunStatus names the
            // string property. No handler can be attached yet, so this change notifies no one.
            LastRunStatusEnum = TransferProfiles.Schedules.LastRunStatus.Empty;
            // This starts as an empty string rather than null until a next run is set.
            NextRuntime = string.Empty;
            ScheduleType = ScheduleType.OnFolderChange;
        }

        /// <summary>
        /// Returns schedule name for the given schedule type.
        /// </summary>
        /// <returns>
        /// Schedule name as string.
        /// </returns>
        private static string GetTaskName()
        {
            // The new System.Guid makes every call return a distinct name, so two schedules never
            // get the same task name.
            return string.Format(AutomationResources.schedule_taskNameFormat, Constants.ProductShortName, System.Guid.NewGuid());
        }

        /// <summary>
        /// Copies from this instance to other.
        /// Additionally, Clone() method must assign names to the FolderWatcherSchedule, which are important for the Scheduler service.
        /// </summary>
        /// <returns>
        /// Returns clone of FolderWatcherSchedule instance.
        /// </returns>
        public object Clone()
        {
            // The initializer runs after the constructor, so the copy keeps its own new Guid, and
            // the source's ScheduleType overwrites the default. The copy does not carry over the
            // following, which keep their constructor defaults: LastRuntime, LastRunStatus,
            // NextRuntime, State, Report, IsMonitoring, ScheduleTriggerType and event subscribers.
            return new FolderWatcherSchedule
            {
                Name = Name,
                FolderToWatch = FolderToWatch,
                FileSystemItemChangeTypes = FileSystemItemChangeTypes,
                IsIncludeSubFolders = IsIncludeSubFolders,
                WaitMinutes = WaitMinutes,
                ExpireDate = ExpireDate,
                EnableExpireDate = EnableExpireDate,
                IsToPerformAutomatedTransfer = IsToPerformAutomatedTransfer,
                ProfileGuid = ProfileGuid,
                ProfileName = ProfileName,
                ScheduleType = ScheduleType,
            };
        }

        /// <summary>
        /// Validates whether the current schedule instance data equals to the other saved schedule's instance data.
        /// Folder watcher manager can compare critical mismatching updates without comparing GUID.
        /// </summary>
        /// <param name="otherSchedule">OtherSchedule is expected to be of the same type as the implementation is in.</param>
        /// <returns>
        /// Returns <see langword="true" />, if both instances are equal to each other.
        /// Returns <see langword="false" />, if both instances are not similar to each other.
        /// </returns>
        public bool AreCriticalSettingsEqual(ITransferSchedule otherSchedule)
        {
            // A null argument or any other ITransferSchedule type yields null here, so it compares
            // unequal.
            var other = otherSchedule as FolderWatcherSchedule;
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // Name, Guid, ScheduleType, State, Report, IsMonitoring and the run status fields are
            // left out, so two schedules differing only in those count as equal. Strings compare
            // ordinally and case-sensitively, and two nulls are equal. ExpireDate is compared even
            // when EnableExpireDate is false.
            return string.Equals(ProfileGuid, other.ProfileGuid)
                   && string.Equals(ProfileName, other.ProfileName)
                   && IsToPerformAutomatedTransfer.Equals(other.IsToPerformAutomatedTransfer)
                   && string.Equals(FolderToWatch, other.FolderToWatch)
                   && FileSystemItemChangeTypes == other.FileSystemItemChangeTypes
                   && IsIncludeSubFolders.Equals(other.IsIncludeSubFolders)
                   && WaitMinutes == other.WaitMinutes
                   && ExpireDate.Equals(other.ExpireDate)
                   && EnableExpireDate.Equals(other.EnableExpireDate);
        }
    }
}
