namespace FtpTransferCore.ClientSettings
{
    using FtpTransferCore.FtpComponentContract;

    /// <summary>
    /// The settings of one side (file manager) of a transfer: the local PC, an FTP server, a mobile device or a remote PC.
    /// </summary>
    public interface IClientSettings
    {
        /// <summary>
        /// Gets the name that the user gave this client.
        /// </summary>
        string ClientName { get; }

        /// <summary>
        /// Gets the folder that the client has open.
        /// </summary>
        string CurrentWorkingDirectory { get; }

        /// <summary>
        /// Creates a copy of these settings.
        /// </summary>
        /// <returns>A copy of these settings.</returns>
        IClientSettings Clone();
    }

    /// <summary>
    /// The settings of a client that connects to an FTP server.
    /// </summary>
    public interface IFtpClientSettings : IClientSettings
    {
        /// <summary>
        /// Gets the settings of the connection to the FTP server.
        /// </summary>
        IFtpConnectionSettings FtpConnectionSettings { get; }
    }
}
