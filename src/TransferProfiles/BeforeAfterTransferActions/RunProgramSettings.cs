namespace TransferProfiles.BeforeAfterTransferActions {
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using SettingsContract;
    using StringResources;

    #region Interface

    /// <summary>
    /// Defines parameters for running a program.
    /// </summary>
    public interface IRunProgramSettings : ISettings {
        #region Public Properties

        /// <summary>
        ///     Gets the program full path.
        /// </summary>
        /// <value>
        ///     The program full path.
        /// </value>
        string ProgramFullPath { get; set; }

        /// <summary>
        ///     Gets the parameter.
        /// </summary>
        /// <value>
        ///     The parameter.
        /// </value>
        string Parameter { get; set; }

        /// <summary>
        ///     Gets the start program in path.
        /// </summary>
        /// <value>
        ///     The start program in path.
        /// </value>
        string StartProgramInPath { get; set; }

        /// <summary>
        ///     Gets the window style for the program to run in.
        /// </summary>
        /// <value>
        ///     The program window style.
        /// </value>
        ProcessWindowStyle ProgramWindowStyle { get; set; }

        /// <summary>
        ///     Gets a value indicating whether this program after this launch will be launched again or will not be launched again.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this program after this launch will be launched again or will not be launched again; otherwise, <c>false</c>.
        /// </value>
        bool DoNotLaunchAgain { get; set; }

        #endregion // Public Properties
    } // interface

    #endregion // Interface

    /// <summary>
    /// Defines parameters for running a program.
    /// </summary>
    [Serializable]
    public class RunProgramSettings : IRunProgramSettings, ISerializable {
        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RunProgramSettings" /> class.
        /// </summary>
        public RunProgramSettings() {
            // Every new instance starts from the SetDefaults values, so a fresh settings object
            // always has a placeholder path and DoNotLaunchAgain set to true.
            this.SetDefaults();
        } // constructor

        /// <summary>
        ///  Initializes a new instance of the <see cref="RunProgramSettings" /> class.
        /// </summary>
        /// <param name="info"> The info. </param>
        /// <param name="context"> The context. </param>
        /// <exception cref="System.ArgumentNullException">“info”/></exception>
        private RunProgramSettings(SerializationInfo info, StreamingContext context) {
            // Reads back exactly the five keys that GetObjectData writes. A key renamed on one
            // side only makes GetString or GetValue throw for data saved under the old name.
            if (info == null) {
                throw new ArgumentNullException("info");
            }

            this.ProgramFullPath = info.GetString("ProgramFullPath");
            this.Parameter = info.GetString("Parameter");
            this.StartProgramInPath = info.GetString("StartProgramInPath");
            // There is no typed getter for enums, so the value is read through GetValue with its
            // enum type and then cast.
            this.ProgramWindowStyle = (ProcessWindowStyle)info.GetValue("ProgramWindowStyle", typeof(ProcessWindowStyle));
            this.DoNotLaunchAgain = info.GetBoolean("DoNotLaunchAgain");
        } // constructor

        #endregion // Constructors and Destructor

        #region IRunProgramSettings Members

        #region Public Properties

        /// <summary>
        ///     Gets the program full path.
        /// </summary>
        /// <value>
        ///     The program full path.
        /// </value>
        public string ProgramFullPath { get; set; }

        /// <summary>
        ///     Gets the parameter.
        /// </summary>
        /// <value>
        ///     The parameter.
        /// </value>
        public string Parameter { get; set; }

        /// <summary>
        ///     Gets the start program in path.
        /// </summary>
        /// <value>
        ///     The start program in path.
        /// </value>
        public string StartProgramInPath { get; set; }

        /// <summary>
        ///     Gets the window style for the program to run in.
        /// </summary>
        /// <value>
        ///     The program window style.
        /// </value>
        public ProcessWindowStyle ProgramWindowStyle { get; set; }

        /// <summary>
        ///     Gets a value indicating whether this program after this launch will be launched again or will not be launched again.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this program after this launch will be launched again or will not be launched again; otherwise, <c>false</c>.
        /// </value>
        public bool DoNotLaunchAgain { get; set; }

        #endregion // Public Properties

        /// <summary>
        ///     Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        ///     A hash code for the current <see cref="object" />.
        /// </returns>
        public override int GetHashCode() {
            // Uses the same five fields as Equals, so equal settings give equal hashes. Each step
            // multiplies by 397 and XORs in the next field. For example, 1 then 2 gives 1 * 397 ^
            // 2 = 399.
            int hash = this.ProgramFullPath.GetHashCode();
            hash = (hash * 397) ^ this.Parameter.GetHashCode();
            hash = (hash * 397) ^ this.StartProgramInPath.GetHashCode();
            hash = (hash * 397) ^ this.ProgramWindowStyle.GetHashCode();
            hash = (hash * 397) ^ this.DoNotLaunchAgain.GetHashCode();
            return hash;
        }

        #region Public Methods

        /// <summary>
        ///     Sets the default values.
        /// </summary>
        public void SetDefaults() {
            // The default path is taken from the string resources, not a real file. Equals
            // compares it like any other path, so an untouched instance equals a fresh one.
            this.ProgramFullPath = Strings.SelectAScriptFileOrAnExeFile;
            this.Parameter = string.Empty;
            this.StartProgramInPath = string.Empty;
            this.ProgramWindowStyle = ProcessWindowStyle.Normal;
            // By default the program is not launched again after this launch.
            this.DoNotLaunchAgain = true;
        }

        /// <summary>
        ///     Fills the serialization info with values that represent the state of this object.
        /// </summary>
        /// <param name="info"> Info to fill. </param>
        /// <param name="context"> Serialization context. </param>
        /// <exception cref="System.ArgumentNullException">Thrown when a value was unexpectedly null.</exception>
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            if (info == null) {
                throw new ArgumentNullException("info");
            }

            // These key names are the stored format and must stay in step with the deserialization
            // constructor.
            info.AddValue("ProgramFullPath", this.ProgramFullPath);
            info.AddValue("Parameter", this.Parameter);
            info.AddValue("StartProgramInPath", this.StartProgramInPath);
            // Stored as the enum type itself, which is why the constructor reads it back with
            // GetValue.
            info.AddValue("ProgramWindowStyle", this.ProgramWindowStyle);
            info.AddValue("DoNotLaunchAgain", this.DoNotLaunchAgain);
        }

        /// <summary>
        ///     Creates a copy of this object.
        /// </summary>
        /// <returns> A copy of this object. </returns>
        public object Clone() {
            // Goes through the public constructor, so SetDefaults runs first and every property is
            // then overwritten. Strings are immutable, so the shared references cannot change
            // under the copy.
            return new RunProgramSettings {
                ProgramFullPath = this.ProgramFullPath,
                Parameter = this.Parameter,
                StartProgramInPath = this.StartProgramInPath,
                ProgramWindowStyle = this.ProgramWindowStyle,
                DoNotLaunchAgain = this.DoNotLaunchAgain
            };
        }

        /// <summary>
        ///     Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <returns>
        ///     true if another is an instance of <see cref="ISettings" /> and equals the value of this instance; otherwise, false.
        /// </returns>
        /// <param name="other"> An object to compare with this instance. </param>
        public bool Equals(ISettings other) {
            // Any ISettings that is not an IRunProgramSettings, or null, compares as not equal.
            return this.Equals(other as IRunProgramSettings);
        } // method

        /// <summary>
        /// Determines whether the specified IRunProgramSettings is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// true if the specified parameter value is equal to this instance; otherwise, false.
        /// </returns>
        private bool Equals(IRunProgramSettings other) {
            if (ReferenceEquals(null, other)) {
                return false;
            }

            if (ReferenceEquals(this, other)) {
                return true;
            }

            // String fields compare ordinally and case-sensitively, so paths that differ only in
            // case count as different settings.
            return this.ProgramFullPath.Equals(other.ProgramFullPath) && this.Parameter.Equals(other.Parameter) && this.StartProgramInPath.Equals(other.StartProgramInPath) &&
                   this.ProgramWindowStyle.Equals(other.ProgramWindowStyle) && this.DoNotLaunchAgain.Equals(other.DoNotLaunchAgain);
        }

        #endregion // Public Methods

        #endregion // IRunProgramSettings Members
    }

    // class
} // namespace
