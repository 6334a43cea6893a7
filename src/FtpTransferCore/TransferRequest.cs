namespace FtpTransferCore
{
    /// <summary>
    /// A request to transfer files.
    /// </summary>
    public class TransferRequest
    {
        /// <summary>
        /// What to do when a file to transfer already exists at its destination.
        /// </summary>
        public enum FileConflictResolution
        {
            Overwrite = 0,
            OverwriteIfNewer = 1,
            Skip = 2,
            Rename = 3,
        }
    }
}
