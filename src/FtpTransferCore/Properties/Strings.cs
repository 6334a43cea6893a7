namespace FtpTransferCore.Properties
{
    /// <summary>
    /// Strings of the FTP transfer core.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// The folder, under Documents, where transfer reports are saved by default.
        /// </summary>
        public const string TransferReportsFolderName = "Transfer Reports";
    }
}
