namespace TransferProfiles.BeforeAfterTransferActions {
    using System;
    using System.IO;
    using System.Runtime.Serialization;
    using SettingsContract;
    using StringResources;

    #region Public Enumerations

    /// <summary>
    /// The actions that may be performed before or after a transfer
    /// </summary>
    public enum Action {
        /// <summary>
        /// No action to perform (make sure this enum element is always at index zero)
        /// </summary>
        None,

        /// <summary>
        /// Turn Off the Computer
        /// </summary>
        TurnOffComputer,

        /// <summary>
        /// Closes the Application
        /// </summary>
        CloseApplication,

        /// <summary>
        /// Run Program
        /// </summary>
        RunProgram,
    } // enum

    /// <summary>
    /// The phases during which the actions may be performed
    /// </summary>
    public enum Phase {
        /// <summary>
        /// Do not perform this action. Do nothing. (This phase is useful in UI to indicate no action.)
        /// </summary>
        None,

        /// <summary>
        /// Perform action before transfer.
        /// </summary>
        Before,

        /// <summary>
        /// Perform action after transfer.
        /// </summary>
        After,
    } // enum

    #endregion // Public Enumerations

    #region Interface

    /// <summary>
    /// Models an action to perform before or after transfer, along with parameters for performing that action
    /// </summary>
    public interface IActionToPerform : ISettings {
        #region Public Properties

        /// <summary>
        /// Gets the guid.
        /// </summary>
        /// <value>
        /// The guid.
        /// </value>
        string Guid { get; }

        /// <summary>
        /// Gets the action
        /// </summary>
        /// <value>
        /// The action.
        /// </value>
        Action Action { get; }

        /// <summary>
        /// Gets the phase (Before or After)
        /// </summary>
        /// <value>
        /// The phase.
        /// </value>
        Phase Phase { get; }

        /// <summary>
        /// Gets the settings for executing a program.
        /// </summary>
        /// <value>
        /// The run program settings.
        /// </value>
        IRunProgramSettings RunProgramSettings { get; }

        #endregion // Public Properties

        #region Public Methods

        /// <summary>
        /// Gets the action details.
        /// </summary>
        /// <returns> The action details. </returns>
        string GetActionDetails();

        /// <summary>
        /// Gets the action phase- whether this action is to be applied before or after the automated transfer.
        /// </summary>
        /// <returns> The action phase. </returns>
        string GetActionPhase();

        #endregion // Public Methods
    } // interface

    #endregion // Interface

    /// <summary>
    /// Models an action to perform before or after transfer, along with parameters for performing that action
    /// </summary>
    [Serializable]
    public class ActionToPerform : IActionToPerform, ISerializable {
        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionToPerform" /> class.
        /// </summary>
        private ActionToPerform() {
            // Used by Clone, whose initializer then overwrites the guid and program settings that
            // SetDefaults made here.
            this.SetDefaults();
        } // constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionToPerform" /> class.
        /// </summary>
        /// <param name="action">
        /// The action.
        /// </param>
        /// <param name="phase">
        /// The phase.
        /// </param>
        public ActionToPerform(Action action, Phase phase) {
            // Leaves RunProgramSettings null, which Equals, GetHashCode and Clone allow for.
            this.Guid = CreateGuid();
            this.Action = action;
            this.Phase = phase;
        } // constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionToPerform" /> class.
        /// </summary>
        /// <param name="phase">
        /// The phase.
        /// </param>
        /// <param name="runProgramSettings">
        /// The run program settings.
        /// </param>
        public ActionToPerform(Phase phase, IRunProgramSettings runProgramSettings) {
            // Always a RunProgram action, whatever phase is given.
            this.Guid = CreateGuid();
            this.Action = Action.RunProgram;
            this.Phase = phase;
            this.RunProgramSettings = runProgramSettings;
        } // constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionToPerform" /> class.
        /// </summary>
        /// <param name="info">
        /// The info.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <exception cref="System.ArgumentNullException">Thrown when a value was unexpectedly null.</exception>
        private ActionToPerform(SerializationInfo info, StreamingContext context) {
            // Reads back the four keys that GetObjectData writes. The names on both sides must
            // stay in step.
            if (info == null) {
                throw new ArgumentNullException("info");
            }

            this.Guid = info.GetString("Guid");
            this.Action = (Action)info.GetValue("Action", typeof(Action));
            this.Phase = (Phase)info.GetValue("Phase", typeof(Phase));
            this.RunProgramSettings = (IRunProgramSettings)info.GetValue("RunProgramSettings", typeof(IRunProgramSettings));
        } // constructor

        #endregion // Constructors and Destructor

        #region IActionToPerform Members

        #region Public Properties

        /// <summary>
        /// Gets the action
        /// </summary>
        public Action Action { get; private set; }

        /// <summary>
        /// Gets the guid.
        /// </summary>
        /// <value>
        /// The guid.
        /// </value>
        public string Guid { get; private set; }

        /// <summary>
        /// Gets the phase (Before or After)
        /// </summary>
        public Phase Phase { get; private set; }

        /// <summary>
        /// Gets the settings for executing a program.
        /// </summary>
        /// <value>
        /// The run program settings.
        /// </value>
        public IRunProgramSettings RunProgramSettings { get; private set; }

        #endregion // Public Properties

        #region Public Methods

        /// <summary>
        /// Gets the action details.
        /// </summary>
        /// <returns> The action details. </returns>
        public string GetActionDetails() {
            // Action.None has no details and throws ArgumentOutOfRangeException, as would any
            // value outside the enum.
            switch (this.Action) {
                case Action.TurnOffComputer:
                    return Strings.TurnOffComputer;
                case Action.CloseApplication:
                    return Strings.CloseApplication;
                case Action.RunProgram:
                    return this.GetRunProgramActionDetails();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        } // method

        /// <summary>
        /// Gets the action phase- whether this action is to be applied before or after the automated transfer.
        /// </summary>
        /// <returns> The action phase. </returns>
        public string GetActionPhase() {
            // Only Before gives the before-transfer text. After and None both give the
            // after-transfer text.
            return this.Phase.Equals(Phase.Before) ? Strings.BeforeTransfer : Strings.AfterTransfer;
        } // method

        #endregion // Public Methods

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <returns>
        /// true if another is an instance of <see cref="IActionToPerform"/> and equals the value of this instance; otherwise, false.
        /// </returns>
        /// <param name="other">
        /// An object to compare with this instance.
        /// </param>
        public bool Equals(ISettings other) {
            return this.Equals(other as IActionToPerform);
        } // method

        #endregion // IActionToPerform Members

        #region Public Methods

        /// <summary>
        /// Creates a copy of this object. 
        /// </summary>
        /// <returns>A copy of this object.
        /// </returns>
        public object Clone() {
            // Keeps the guid, so the copy equals its source. The program settings are cloned, not
            // shared, so editing the copy leaves the source unchanged.
            return new ActionToPerform {
                Guid = this.Guid,
                Action = this.Action,
                Phase = this.Phase,
                RunProgramSettings = this.RunProgramSettings != null ? (IRunProgramSettings)this.RunProgramSettings.Clone() : null
            };
        } // method

        /// <summary>
        /// Fills the serialization info with values that represent the state of this object
        /// </summary>
        /// <param name="info">Info to fill</param>
        /// <param name="context">Serialization context</param>
        /// <exception cref="System.ArgumentNullException">Thrown when a value was unexpectedly null.</exception>
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            if (info == null) {
                throw new ArgumentNullException("info");
            }

            info.AddValue("Guid", this.Guid);
            info.AddValue("Action", this.Action);
            info.AddValue("Phase", this.Phase);
            // Null program settings are stored as null and come back as null.
            info.AddValue("RunProgramSettings", this.RunProgramSettings);
        } // method

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="ActionToPerform"/>.
        /// </returns>
        public override int GetHashCode() {
            // Uses the same four values as Equals, so equal actions hash alike. Each step
            // multiplies by 397 and XORs in the next value, and overflow wraps in the default
            // unchecked context. Example: a guid hash of 1 and RunProgram (3) give 1 * 397 ^ 3 =
            // 398.
            int hash = this.Guid.GetHashCode();
            hash = (hash * 397) ^ this.Action.GetHashCode();
            hash = (hash * 397) ^ this.Phase.GetHashCode();
            hash = (hash * 397) ^ (this.RunProgramSettings != null ? this.RunProgramSettings.GetHashCode() : 0);
            return hash;
        } // method

        /// <summary>
        /// Sets the default values
        /// </summary>
        public void SetDefaults() {
            // Draws a new guid each time, so resetting makes the action unequal to any earlier
            // copy of it.
            this.Guid = CreateGuid();
            this.Action = Action.None;
            this.Phase = Phase.None;
            this.RunProgramSettings = new RunProgramSettings();
        } // method

        #endregion // Public Methods

        #region Private Methods

        /// <summary>
        /// Creates the guid.
        /// </summary>
        /// <returns> The guid. </returns>
        private static string CreateGuid() {
            return System.Guid.NewGuid().ToString();
        } // method

        /// <summary>
        /// Determines whether the specified IActionToPerform is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// true if the specified parameter value is equal to this instance; otherwise, false.
        /// </returns>
        private bool Equals(IActionToPerform other) {
            // Null, or any ISettings that is not IActionToPerform, is never equal.
            // Equals(ISettings) relies on this overload to avoid calling itself.
            if (ReferenceEquals(null, other)) {
                return false;
            }

            if (ReferenceEquals(this, other)) {
                return true;
            }

            // The guid is part of equality. Two actions built separately with the same action,
            // phase and program are not equal.
            return this.Guid == other.Guid && this.Action == other.Action && this.Phase == other.Phase &&
                   (this.RunProgramSettings == null ? other.RunProgramSettings == null : this.RunProgramSettings.Equals(other.RunProgramSettings));
        } // method

        /// <summary>
        /// Gets the run program action details.
        /// </summary>
        /// <returns> The run program action details. </returns>
        private string GetRunProgramActionDetails() {
            // Example: ProgramFullPath "/usr/bin/notify.sh" and Parameter "--done" give the
            // RunProgram text followed by ": notify.sh --done". The start folder, when set, is
            // appended after one more space.
            string details = string.Format("{0}: {1}",
                                    Strings.RunProgram,
                                    Path.GetFileName(this.RunProgramSettings.ProgramFullPath));
            if (!string.IsNullOrEmpty(this.RunProgramSettings.Parameter)) {
                details = string.Format("{0} {1}", details, this.RunProgramSettings.Parameter);
            }

            if (!string.IsNullOrEmpty(this.RunProgramSettings.StartProgramInPath)) {
                details = string.Format("{0} {1}", details, this.RunProgramSettings.StartProgramInPath);
            }

            return details;
        } // method

        #endregion // Private Methods
    }

    // class
}

// namespace
