namespace TransferProfiles {
    using System;
    using SettingsContract;
    using StringResources;

    #region Interface

    /// <summary>
    /// Models the transfer rule, actions to execute after transfer, whether to delete unique files from left or right directory, and more.
    /// </summary>
    public interface IAutomatedTransferSettings : ISettings {
        #region Public Properties

        /// <summary>
        /// Gets or sets the transfer rule.
        /// </summary>
        /// <value>The transfer rule.</value>
        TransferRule TransferRule { get; set; }

        /// <summary>
        /// Gets or sets the action after transfer from left to right.
        /// </summary>
        /// <value>The action after transfer from left to right.</value>
        ActionAfterTransfer ActionAfterTransferFromLeft { get; set; }

        /// <summary>
        /// Gets or sets the action after transfer from right to left.
        /// </summary>
        /// <value>The action after transfer from right to left.</value>
        ActionAfterTransfer ActionAfterTransferFromRight { get; set; }

        /// <summary>
        /// Gets or sets the left move to location. If this location is not found, ask the user to browse for it.
        /// </summary>
        /// <value>The left move to location.</value>
        string LeftMoveLocation { get; set; }

        /// <summary>
        /// Gets or sets the right move to location. If this location is not found, ask the user to browse for it.
        /// </summary>
        /// <value>The right move to location.</value>
        string RightMoveLocation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to to delete unique files from left directory to make left
        /// and right directories identical 
        /// </summary>
        /// <value>
        ///     <c>true</c> if to delete unique files from left directory to make left and right directories identical ; otherwise, <c>false</c>.
        /// </value>
        bool IsToDeleteUniqueFilesFromLeft { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to to delete unique files from right directory to make left
        /// and right directories identical 
        /// </summary>
        /// <value>
        ///     <c>true</c> if to delete unique files from right directory to make left and right directories identical ; otherwise, <c>false</c>.
        /// </value>
        bool IsToDeleteUniqueFilesFromRight { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to rename file after transfer.
        /// </summary>
        /// <value><c>true</c> if to rename file after transfer; otherwise, <c>false</c>.</value>
        bool IsToRenameFileAfterTransfer { get; set; }

        #endregion // Public Properties
    }

    // interface

    #endregion // Interface

    /// <summary>
    /// Models the transfer rule, actions to execute after transfer, whether to delete unique files from left or right directory, and more.
    /// </summary>
    [Serializable]
    public class AutomatedTransferSettings : IAutomatedTransferSettings {
        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomatedTransferSettings" /> class.
        /// </summary>
        public AutomatedTransferSettings() {
            // Called from the constructor, so every new instance starts from the defaults. Clone
            // also relies on this, since its initializer only overwrites what it copies.
            this.SetDefaults();
        }

        #endregion Constructors and Destructor

        #region IAutomatedTransferSettings Members

        #region Public Properties

        /// <summary>
        /// Gets or sets the transfer rule.
        /// </summary>
        /// <value>The transfer rule.</value>
        public TransferRule TransferRule { get; set; }

        /// <summary>
        /// Gets or sets the action after transfer from left to right.
        /// </summary>
        /// <value>The action after transfer from left to right.</value>
        public ActionAfterTransfer ActionAfterTransferFromLeft { get; set; }

        /// <summary>
        /// Gets or sets the action after transfer from right to left.
        /// </summary>
        /// <value>The action after transfer from right to left.</value>
        public ActionAfterTransfer ActionAfterTransferFromRight { get; set; }

        /// <summary>
        /// Gets or sets the left move to location. If this location is not found, ask the user to browse for it.
        /// </summary>
        /// <value>The left move to location.</value>
        public string LeftMoveLocation { get; set; }

        /// <summary>
        /// Gets or sets the right move to location. If this location is not found, ask the user to browse for it.
        /// </summary>
        /// <value>The right move to location.</value>
        public string RightMoveLocation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to to delete unique files from left directory to make 
        /// left and right directories identical 
        /// </summary>
        /// <value>
        ///     <c>true</c> if to delete unique files from left directory to make left and right directories identical ; otherwise, <c>false</c>.
        /// </value>
        public bool IsToDeleteUniqueFilesFromLeft { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to to delete unique files from right directory to make left
        /// and right directories identical 
        /// </summary>
        /// <value>
        ///     <c>true</c> if to delete unique files from right directory to make left and right directories identical ; otherwise, <c>false</c>.
        /// </value>
        public bool IsToDeleteUniqueFilesFromRight { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to rename file after transfer.
        /// </summary>
        /// <value><c>true</c> if to rename file after transfer; otherwise, <c>false</c>.</value>
        public bool IsToRenameFileAfterTransfer { get; set; }

        #endregion // Public Properties

        #region Public Methods

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <returns>
        /// true if another is an instance of <see cref="IAutomatedTransferSettings" /> and equals the value of this instance; otherwise, false.
        /// </returns>
        /// <param name="other"> An object to compare with this instance. </param>
        public bool Equals(ISettings other) {
            // The cast makes the call bind to the private IAutomatedTransferSettings overload.
            // Without that overload, this call would bind to itself and recurse without end. Null,
            // or any ISettings that is not IAutomatedTransferSettings, gives false.
            return this.Equals(other as IAutomatedTransferSettings);
        }

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public object Clone() {
            // Every copied value is an enum, a bool or a string, so the copy shares nothing that
            // can change under it. Changing one instance never affects the other.
            return new AutomatedTransferSettings {
                                                     TransferRule = this.TransferRule,
                                                     ActionAfterTransferFromLeft = this.ActionAfterTransferFromLeft,
                                                     ActionAfterTransferFromRight = this.ActionAfterTransferFromRight,
                                                     LeftMoveLocation = this.LeftMoveLocation,
                                                     RightMoveLocation = this.RightMoveLocation,
                                                     IsToDeleteUniqueFilesFromLeft = this.IsToDeleteUniqueFilesFromLeft,
                                                     IsToDeleteUniqueFilesFromRight = this.IsToDeleteUniqueFilesFromRight,
                                                     IsToRenameFileAfterTransfer = this.IsToRenameFileAfterTransfer
                                                 };
        }

        /// <summary>
        /// Sets a default value.
        /// </summary>
        public void SetDefaults() {
            // Defaults: copy left to right, no follow-up action on either side, empty move
            // locations, and no deleting of unique files or renaming.
            this.TransferRule = TransferRule.TransferLeftToRight;
            // Both sides get the same default action. Set them separately if the sides ever need
            // different defaults.
            this.ActionAfterTransferFromLeft = this.ActionAfterTransferFromRight = ActionAfterTransfer.None;
            this.LeftMoveLocation = this.RightMoveLocation = string.Empty;
            this.IsToDeleteUniqueFilesFromLeft = this.IsToDeleteUniqueFilesFromRight = this.IsToRenameFileAfterTransfer = false;
        }


        #endregion // Public Methods

        #endregion

        #region Private Methods

        /// <summary>
        /// Determines whether the specified AutomatedTransferSettings is equal to this instance.
        /// </summary>
        /// <param name="other">
        /// The other.
        /// </param>
        /// <returns>
        /// true if the specified parameter value is equal to this instance; otherwise, false.
        /// </returns>
        private bool Equals(IAutomatedTransferSettings other) {
            // A null other never equals an instance, so Equals(ISettings) with a foreign type also
            // ends here as false.
            if (ReferenceEquals(null, other)) {
                return false;
            }

            // Same instance: skips the field comparison.
            if (ReferenceEquals(this, other)) {
                return true;
            }

            // Move locations ignore case under the invariant culture, so "C:\Out" equals "c:\out".
            // Two null locations are equal, but null and empty are not. Every other field must
            // match exactly, and a new field must be added here and to Clone together.
            return this.TransferRule == other.TransferRule && this.ActionAfterTransferFromLeft == other.ActionAfterTransferFromLeft &&
                   this.ActionAfterTransferFromRight == other.ActionAfterTransferFromRight && string.Equals(this.LeftMoveLocation, other.LeftMoveLocation, StringComparison.InvariantCultureIgnoreCase) &&
                   string.Equals(this.RightMoveLocation, other.RightMoveLocation, StringComparison.InvariantCultureIgnoreCase) && this.IsToDeleteUniqueFilesFromLeft == other.IsToDeleteUniqueFilesFromLeft &&
                   this.IsToDeleteUniqueFilesFromRight == other.IsToDeleteUniqueFilesFromRight && this.IsToRenameFileAfterTransfer == other.IsToRenameFileAfterTransfer;
        }

        #endregion // Private Methods
    } // class
} // namespace
