namespace TransferProfiles.Schedules
{
    using System;
    using AutomationResourceHelpers;

    //  Schedule that launches a transfer profile on application startup.

    [Serializable]
    public class ApplicationStartupSchedule : ITransferSchedule, ICloneable, System.ComponentModel.INotifyPropertyChanged
    {
        #region Private Members
        string _lastRunStatus;
        DateTime _lastRuntime;
        string _nextRuntime;
        string _profileName;
        private LastRunStatus _lastRunStatusEnum;
        #endregion Private Members

        #region OnPropertyChanged implementation

        /// <summary>
        /// The event's backing field is excluded from serialization, so subscribers are never saved
        /// with the schedule and are not restored on load.
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, raising the event does nothing.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Public Properties
        public string ProductLongName
        {
            // Read from Constants on every call and never stored, so it is the same for every
            // instance.
            get { return Constants.ProductLongName; }
        }

        public ApplicationStartupSchedule()
        {
            // Every new instance gets a new task name, including clones, because Clone goes
            // through this constructor.
            this.Guid = GetTaskName();
            // Empty converts to an empty string in LastRunStatusConverter; None would throw there.
            this.LastRunStatusEnum = TransferProfiles.Schedules.LastRunStatus.Empty;
            this.NextRuntime = string.Empty;
            this.ScheduleType = ScheduleType.OnLaunch;
        }

        static string GetTaskName()
        {
            // Built from the resource format with the product short name and a newly generated
            // Guid as the two arguments.
            return string.Format(AutomationResources.schedule_taskNameFormat, Constants.ProductShortName, System.Guid.NewGuid());
        }
        #endregion Constructors

        #region ITransferSchedule implementation

        /// <summary>
        /// Name of the Task
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Guid of task
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Guid of profile associated with this task
        /// </summary>
        public string ProfileGuid { get; set; }

        /// <summary>
        /// Name of profile associated with this task
        /// </summary>
        public string ProfileName 
        { 
            get
            {
                return _profileName;
            }
            set
            {
                _profileName = value;
                OnPropertyChanged("ProfileName");
            }
        }

        /// <summary>
        /// Last runtime
        /// </summary>
        public DateTime LastRuntime 
        {
            get
            {
                return _lastRuntime;  
            }
            set
            {
                _lastRuntime = value;
                OnPropertyChanged("LastRuntime");
            }
        }

        /// <summary>
        /// Next runtime of this task
        /// </summary>
        public string NextRuntime 
        {
            get
            {
                return _nextRuntime;
            }
            set
            {
                _nextRuntime = value;
                OnPropertyChanged("NextRuntime");
            }
        }

        /// <summary>
        /// Trigger type of this task
        /// </summary>
        public string ScheduleTriggerType { get; private set; }

        /// <summary>
        /// Enum implementation of the schedule type.
        /// </summary>
        public ScheduleType ScheduleType { get; set; }

        /// <summary>
        /// Result of the last run
        /// </summary>
        public string LastRunStatus 
        {
            get
            {
                return _lastRunStatus;  
            }
            set
            {
                _lastRunStatus = value;
                OnPropertyChanged("LastRunStatus");
            }
        }

        public LastRunStatus LastRunStatusEnum
        {
            get
            {
                return _lastRunStatusEnum;
            }
            set
            {
                _lastRunStatusEnum = value;
                OnPropertyChanged("LastRunStatusEnum");
            }
        }

        /// <summary>
        /// Whether Automated Transfer or Just Show Explorer.
        /// </summary>
        public bool IsToPerformAutomatedTransfer { get; set; }
        
        /// <summary>
        /// Result of the Execution.
        /// </summary>
        public string Report { get; set; }

        /// <summary>
        /// Runable, If the properties are working correctly
        /// </summary>
        public ScheduleState State { get; set; }

        /// <summary>
        /// Application will be launched on this date.
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Expire date 
        /// </summary>
        public DateTime ExpireDate { get; set; }

        /// <summary>
        /// Specify whether Expire Date needs to be handled.
        /// If it's False Application Startup will be performed regardless of the Expire Date.
        /// </summary>
        public bool EnableExpireDate { get; set; }

        /// <summary>
        /// Whether the Application Startup is Expired or not
        /// </summary>
        public bool IsExpired 
        { 
            get
            {
                // Always false while EnableExpireDate is false. Uses local time and a strict
                // comparison: with ExpireDate 10:00, Now 10:00:00 is not expired and 10:00:01 is.
                return this.EnableExpireDate && DateTime.Now > this.ExpireDate;
            }
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Copy of the settings of the Application Startup Task
        /// </summary>
        public object Clone()
        {
            // Copies the user settings only. Guid comes fresh from the constructor, run-state
            // fields get the constructor values, and ScheduleTriggerType stays unset.
            return new ApplicationStartupSchedule
            {
                Name = this.Name,
                ProfileGuid = this.ProfileGuid,
                ProfileName = this.ProfileName,

                StartDate = this.StartDate,
                ExpireDate = this.ExpireDate,
                EnableExpireDate = this.EnableExpireDate,
                IsToPerformAutomatedTransfer = this.IsToPerformAutomatedTransfer,
                ScheduleType = this.ScheduleType
            };
        }

        /// <summary>
        /// Compare two Application Startup Tasks
        /// </summary>
        /// <param name="schedule"></param>
        public bool AreCriticalSettingsEqual(ITransferSchedule schedule)
        {
            // If parameter is null return false.

            ApplicationStartupSchedule oTask = schedule as ApplicationStartupSchedule;

            // Returns false for a null schedule and for any ITransferSchedule of another type.
            // ProfileGuid, ProfileName, ScheduleType and run-state are not compared; string.Equals
            // tolerates null names.
            if (object.ReferenceEquals(null, oTask))
            {
                return false;
            }

            // Optimization for a common success case.
            if (object.ReferenceEquals(this, oTask))
            {
                return true;
            }

            // Return true if the fields match:
            return this.IsToPerformAutomatedTransfer.Equals(oTask.IsToPerformAutomatedTransfer)
                 &&
                this.StartDate.Equals(oTask.StartDate)
                &&
                this.ExpireDate.Equals(oTask.ExpireDate)
                && this.EnableExpireDate.Equals(oTask.EnableExpireDate)
                && string.Equals(this.Name, oTask.Name);

        }
        #endregion
    }
}
