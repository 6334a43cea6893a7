using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Scheduler;
using TransferProfiles.Properties;

namespace TransferProfiles.Schedules
{
    /// <summary>
    /// Represents in-memory object with all transfer profile schedule settings needed by Windows Task Scheduler
    /// to run appropriate transfer at scheduled time.
    /// </summary>
    /// <remarks>
    /// Serializable object to be saved to and loaded from binary file.
    /// </remarks>
    [Serializable]
    public class WindowsTaskSchedule : global::Scheduler.Schedule, ITransferSchedule, ICloneable, INotifyPropertyChanged
    {
        #region Private fields
        private bool _isToPerformAutomatedTransfer;
        private string _lastRunStatus;
        private LastRunStatus _lastRunStatusEnum;
        private DateTime _lastRuntime;
        private string _nextRuntime;
        private string _profileName;
        #endregion

        #region Manually implemented properties
        /// <summary>
        /// Excluded from serialization, so loaded schedules start with no subscribers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so a subscriber removed between the null check and the call cannot
            // cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Gets product short name which is also a display name of This <see cref="WindowsTaskSchedule" /> object.
        /// </summary>
        /// <value>The product short name.</value>
        public override string ProductShortName
        {
            get { return Resources.TransferProfiles; }
        }

        /// <summary>
        /// Gets the long name of the product.
        /// </summary>
        /// <value>The long name of the product.</value>
        public override string ProductLongName
        {
            get { return Resources.SchedulerTaskDescription; }
        }

        #region Abstract members
        /// <summary>
        /// Gets or sets the task Guid.
        /// </summary>
        /// <value>The task GUID.</value>
        public string Guid
        {
            // The Guid is stored as the base TaskName, so the two always hold the same value.
            get { return TaskName; }
            set { TaskName = value; }
        }

        /// <summary>
        /// Gets or sets the profile GUID.
        /// </summary>
        /// <value>The profile GUID.</value>
        public string ProfileGuid { get; set; }

        /// <summary>
        /// Gets or sets the name of the profile.
        /// </summary>
        /// <value>The name of the profile.</value>
        public string ProfileName
        {
            get { return _profileName; }
            set
            {
                _profileName = value;
                OnPropertyChanged("ProfileName");
            }
        }

        /// <summary>
        /// Gets or sets the last run time.
        /// </summary>
        /// <value>The last run time.</value>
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
        /// Gets or sets the next run time.
        /// </summary>
        /// <value>The next run time.</value>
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
        /// Gets or sets the schedule trigger type.
        /// </summary>
        /// <value>The type of the schedule trigger.</value>
        public string ScheduleTriggerType { get; set; }

        /// <summary>
        /// Gets or sets the type of the schedule.
        /// </summary>
        /// <value>The type of the schedule.</value>
        public ScheduleType ScheduleType { get; set; }

        /// <summary>
        /// Gets or sets (localized) last task run status (success, failure, etc.).
        /// </summary>
        /// <value>The last run status.</value>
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
        /// Gets or sets the last run status enum.
        /// </summary>
        /// <value>The last run status enum.</value>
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
        /// Gets or sets a value indicating whether this <see cref="WindowsTaskSchedule" /> is to perform automated transfer.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this schedule is to perform automated transfer; otherwise, <c>false</c>.
        /// </value>
        public bool IsToPerformAutomatedTransfer
        {
            get { return _isToPerformAutomatedTransfer; }
            set
            {
                _isToPerformAutomatedTransfer = value;
                // Also drives the base Enabled flag. The getter returns only the private field, so
                // a later direct write to Enabled is not reflected here.
                Enabled = value; // Windows Task's Enabled flag
            }
        }

        /// <summary>
        /// Gets or sets the report.
        /// </summary>
        /// <value>The report.</value>
        public string Report { get; set; }

        /// <summary>
        /// Gets or sets the state of the <see cref="WindowsTaskSchedule"/>.
        /// </summary>
        /// <value>The state.</value>
        public ScheduleState State { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is running.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is running; otherwise, <c>false</c>.
        /// </value>
        private bool IsRunning { get; set; }
        #endregion
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsTaskSchedule"/> class.
        /// </summary>
        public WindowsTaskSchedule()
        {
            // A new schedule runs at LUA level and not only on AC power. Enabled starts true while
            // IsToPerformAutomatedTransfer starts false.
            Enabled = true;
            RunLevel = TaskRunLevel.LUA;
            RunIfComputerIsOnACPower = false;
            LastRunStatusEnum = TransferProfiles.Schedules.LastRunStatus.Empty;
            NextRuntime = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsTaskSchedule"/> class.
        /// Custom deserialization constructor. Required when deserializing object's NonSerialized
        /// properties and any other that need to be set based on deserialized values.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        private WindowsTaskSchedule(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The base constructor has already restored base state. PropertyChanged has no
            // subscribers yet, so the setters raise nothing.
            ProfileName = info.GetString("ProfileName");
            ProfileGuid = info.GetString("ProfileGuid");
            // Runs after the base constructor, so the Enabled value restored by the base is
            // overwritten with this flag.
            IsToPerformAutomatedTransfer = info.GetBoolean("IsToPerformAutomatedTransfer");
            // These four keys are read through TryGetValue, so data lacking them loads with null
            // or None. The other keys are read strictly and throw if missing.
            LastRunStatus = GetLastRunStatus(info);
            LastRunStatusEnum = GetLastRunStatusEnum(info);
            LastRuntime = info.GetDateTime("LastRuntime");
            NextRuntime = info.GetString("NextRuntime");
            ScheduleTriggerType = GetScheduleTriggerType(info);
            ScheduleType = GetScheduleType(info);
            Report = info.GetString("Report");
        }
        
        /// <summary>
        /// Gets the last run status (textual representation) when reading it from the given serialized
        /// <see cref="SerializationInfo"/> object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> object.</param>
        /// <returns>Last run status (textual representation) when reading it from the given serialized
        /// <see cref="SerializationInfo"/> object.</returns>
        private static string GetLastRunStatus(SerializationInfo info)
        {
            return (string)TryGetValue(info, "LastRunStatus", typeof(string));
        }

        /// <summary>
        /// Gets the last run status (enum implementation) when reading it from the given serialized
        /// <see cref="SerializationInfo"/> object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> object.</param>
        /// <returns>Last run status (enum implementation) when reading it from the given serialized
        /// <see cref="SerializationInfo"/> object.</returns>
        private static LastRunStatus GetLastRunStatusEnum(SerializationInfo info)
        {
            var lastRunStatusEnum = TryGetValue(info, "LastRunStatusEnum", typeof(LastRunStatus));
            // A missing or unreadable value becomes None, which
            // LastRunStatusConverter.ConvertEnumToString cannot display.
            return lastRunStatusEnum != null ? (LastRunStatus)lastRunStatusEnum : TransferProfiles.Schedules.LastRunStatus.None;
        }

        /// <summary>
        /// Gets the type of the schedule trigger (textual representation) when reading it from the given serialized
        /// <see cref="SerializationInfo"/> object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> object.</param>
        /// <returns>Schedule trigger type (textual representation) when reading it from the given serialized
        /// <see cref="SerializationInfo"/> object.</returns>
        private static string GetScheduleTriggerType(SerializationInfo info)
        {
            return (string)TryGetValue(info, "ScheduleTriggerType", typeof(string));
        }

        /// <summary>
        /// Gets the type of the schedule (enum implementation) when reading it from the given serialized
        /// <see cref="SerializationInfo"/> object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> object.</param>
        /// <returns>Schedule type (enum implementation) when reading it from the given serialized
        /// <see cref="SerializationInfo"/> object.</returns>
        private static ScheduleType GetScheduleType(SerializationInfo info)
        {
            var scheduleType = TryGetValue(info, "ScheduleType", typeof(ScheduleType));
            // A missing or unreadable value becomes ScheduleType.None.
            return scheduleType != null ? (ScheduleType)scheduleType : ScheduleType.None;
        }

        /// <summary>
        /// Attempts to get the value of a given key with the given type from the given serialization info object.
        /// </summary>
        /// <param name="serializationInfo"><see cref="SerializationInfo"/> object to get the value from.</param>
        /// <param name="key">The key.</param>
        /// <param name="type">The type of the object.</param>
        /// <returns>
        /// Value of a given key with the given type from the given serialization info object.
        /// </returns>
        private static object TryGetValue(SerializationInfo serializationInfo, string key, Type type)
        {
            try
            {
                // Every exception is swallowed, not only a missing key, so a type mismatch also
                // yields null.
                return serializationInfo.GetValue(key, type);
            }
            catch (Exception)
            {
                return null; // in case of any serialization issues
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Key names must match the reads in the deserialization constructor.
            info.AddValue("ProfileName", ProfileName);
            info.AddValue("ProfileGuid", ProfileGuid);
            info.AddValue("IsToPerformAutomatedTransfer", IsToPerformAutomatedTransfer);
            info.AddValue("LastRunStatus", LastRunStatus);
            info.AddValue("LastRunStatusEnum", LastRunStatusEnum);
            info.AddValue("LastRuntime", LastRuntime);
            info.AddValue("NextRuntime", NextRuntime);
            info.AddValue("ScheduleTriggerType", ScheduleTriggerType);
            info.AddValue("ScheduleType", ScheduleType);
            info.AddValue("Report", Report);

            // The base adds its own keys to the same info. A name already added here would make
            // AddValue throw SerializationException.
            base.GetObjectData(info, context);
        }
        #endregion

        #region ICloneable members
        /// <summary>
        /// Returns a copy (clone) of this schedule.
        /// </summary>
        /// <returns>A copy (clone) of this schedule.</returns>
        public object Clone()
        {
            // Initializer order matters: setting IsToPerformAutomatedTransfer sets Enabled, so the
            // clone's Enabled follows that flag. TaskName/Guid, run-state, Report, State and
            // ScheduleTriggerType are not copied.
            var clone = new WindowsTaskSchedule
                            {
                                Name = Name,
                                Description = Description,
                                RunLevel = RunLevel,
                                WakeComputerToRun = WakeComputerToRun,
                                RunIfComputerIsOnACPower = RunIfComputerIsOnACPower,
                                UserName = UserName,
                                Password = Password,
                                RunEvenIfNotLoggedOn = RunEvenIfNotLoggedOn,
                                IsToPerformAutomatedTransfer = IsToPerformAutomatedTransfer,
                                IsRunning = IsRunning,
                                ProfileGuid = ProfileGuid,
                                ProfileName = ProfileName,
                                ScheduleType = ScheduleType
                            };

            // Needs Triggers to exist on a new instance, since only Add is called. Triggers are
            // added in source order so an ordered comparison of the two lists can match.
            foreach (var trigger in Triggers)
            {
                clone.Triggers.Add(trigger);
            }

            return clone;
        }
        #endregion
        
        #region Public methods
        /// <summary>
        /// Determines whether the specified schedule is considered equal to this <see cref="WindowsTaskSchedule"/> object.
        /// </summary>
        /// <param name="schedule">The schedule.</param>
        /// <returns>
        /// <c>true</c> if the specified schedule is considered equal to this <see cref="WindowsTaskSchedule"/> object.
        /// </returns>
        public bool AreCriticalSettingsEqual(ITransferSchedule schedule)
        {
            // UserName, Password and Name are compared with instance Equals, so they must be
            // non-null on this object. Description uses static Equals and may be null. Triggers
            // must match in order.
            var other = schedule as WindowsTaskSchedule;
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Exclude from comparison: LastRuntime, NextRuntime, LastRunStatus, LastRunStatusEnum, Report, State,
            // as those settings are usually updated automatically even if no user changes were made
            return
                Triggers.SequenceEqual(other.Triggers) &&
                Enabled.Equals(other.Enabled) &&
                WakeComputerToRun.Equals(other.WakeComputerToRun) &&
                RunIfComputerIsOnACPower.Equals(other.RunIfComputerIsOnACPower) &&
                RunEvenIfNotLoggedOn.Equals(other.RunEvenIfNotLoggedOn) &&
                UserName.Equals(other.UserName) &&
                Password.Equals(other.Password) &&
                Equals(other.Description, Description) &&
                RunLevel.Equals(other.RunLevel) &&
                IsToPerformAutomatedTransfer.Equals(other.IsToPerformAutomatedTransfer) &&
                IsRunning.Equals(other.IsRunning) &&
                Name.Equals(other.Name);
        }
        #endregion

        #region ITransferSchedule members
        /// <summary>
        /// The explicit interface member maps onto the base Name, so both views share one value.
        /// </summary>
        string ITransferSchedule.Name
        {
            get { return Name; }
            set { Name = value; }
        }
        #endregion
    }
}
