/*
 * Declares the enums shared by transfer profiles: endpoint pairs, transfer direction, the action
 * after transfer, report saving and last-run status. Every member has an explicit integer value,
 * so stored numbers stay bound to the same names if members are reordered. Only FolderType is
 * marked Serializable.
 */
namespace TransferProfiles
{
    using System;

    public enum ActionAfterTransfer
    {
        None = 0,
        Delete = 1,
        Move = 2,
    }

    public enum AutomatedTransferLastRunStatus
    {
        None = 0,
        Empty = 1,
        Failed = 2,
        Completed = 3,
        StoppedManually = 4,
    }

    /// <summary>
    /// The sixteen members cover every ordered pair of the four endpoint kinds Pc, Ftp, Mobile and
    /// RemotePc. Their numbers do not follow the pairing, so a value cannot be computed from its
    /// two ends.
    /// </summary>
    public enum ConnectionType
    {
        PcToPc = 0,
        PcToFtp = 1,
        FtpToFtp = 2,
        PcToMobile = 3,
        MobileToMobile = 4,
        FtpToMobile = 5,
        MobileToFtp = 6,
        MobileToPc = 7,
        FtpToPc = 8,
        PcToRemotePc = 9,
        RemotePcToPc = 10,
        RemotePcToRemotePc = 11,
        MobileToRemotePc = 12,
        RemotePcToMobile = 13,
        FtpToRemotePc = 14,
        RemotePcToFtp = 15,
    }

    [Serializable]
    public enum FolderType
    {
        None = 0,
        System = 1,
        Ftp = 2,
        Mobile = 3,
    }

    public enum NumberOfTransferChannels
    {
        One = 0,
        Maximum = 1,
    }

    public enum ReportSaveLocation
    {
        Pc = 0,
        Ftp = 1,
        Email = 2,
    }

    /// <summary>
    /// OnFailure and Always are the two base triggers, and the other four extend one of them to
    /// also cover successful runs or runs with no files to transfer.
    /// </summary>
    public enum SaveReportAction
    {
        OnFailure = 0,
        Always = 1,
        OnFailureOrOnSuccessful = 2,
        OnFailureOrNoFilesToTransfer = 3,
        AlwaysOrNoFilesToTransfer = 4,
        AlwaysOrOnSuccessful = 5,
    }

    public enum TransferReportLocation
    {
        None = 0,
        PcOrNetwork = 1,
        FtpAccount = 2,
        Email = 3,
    }

    public enum TransferRule
    {
        None = 0,
        TransferLeftToRight = 1,
        TransferRightToLeft = 2,
        TransferInBothDirections = 3,
        Synchronize = 4,
    }
}
