namespace FtpTransferCore.FtpComponentContract
{
    using System;

    /// <summary>
    /// The protocols that an FTP connection may use.
    /// </summary>
    public enum FtpProtocol
    {
        Ftp = 0,
        Ftps = 1,
        Sftp = 2,
    }

    /// <summary>
    /// The settings of a connection to an FTP server.
    /// </summary>
    public interface IFtpConnectionSettings : ICloneable
    {
        /// <summary>
        /// Gets the protocol of the connection.
        /// </summary>
        FtpProtocol Protocol { get; }
    }
}
