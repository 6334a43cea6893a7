/*
 * Gives a recorded profile three things: a value comparison of its two client settings, the
 * connection type derived from their kinds, and a copy of itself.
 */
namespace TransferProfiles
{
    public partial class RecordedTransferProfile
    {
        public bool AreClientSettingsEqual(ITransferProfile transferProfile)
        {
            return LeftFileManagerSettings.Equals(transferProfile.LeftFileManagerSettings) &&
                RightFileManagerSettings.Equals(transferProfile.RightFileManagerSettings);
        }

        public ConnectionType GetConnectionType()
        {
            return QuickConnectProfile.GetConnectionType(LeftFileManagerSettings, RightFileManagerSettings);
        }

        /// <summary>
        /// The copy carries only the name and cloned client settings, so editing a side of the copy
        /// leaves this profile unchanged.
        /// </summary>
        public object Clone()
        {
            return new RecordedTransferProfile
            {
                Name = Name,
                LeftFileManagerSettings = LeftFileManagerSettings.Clone(),
                RightFileManagerSettings = RightFileManagerSettings.Clone()
            };
        }
    }
}
