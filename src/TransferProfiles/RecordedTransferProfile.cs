/*
 * Holds a recorded transfer profile as plain get/set properties over backing fields. These are its
 * identifier, display name and last connection time, plus the settings for the left and right file
 * managers.
 */
using System;
using FtpTransferCore.ClientSettings;

namespace TransferProfiles
{
    public partial class RecordedTransferProfile : ITransferProfile
    {
        private string m_ProfileGuid;
        private string m_Name;
        private DateTime m_LastConnectedDateTime;
        private IClientSettings m_LeftClientSettings;
        private IClientSettings m_RightClientSettings;

        public RecordedTransferProfile()
        {
            // The identifier starts as the Guid.Empty string. Its private setter means only this
            // class can assign another one.
            ProfileGuid = Guid.Empty.ToString();
        }

        public string ProfileGuid
        {
            get { return m_ProfileGuid; }
            private set { m_ProfileGuid = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public DateTime LastConnectedDateTime
        {
            get { return m_LastConnectedDateTime; }
            set { m_LastConnectedDateTime = value; }
        }

        /// <summary>
        /// The left and right settings stay null until assigned, and nothing here checks them.
        /// </summary>
        public IClientSettings LeftFileManagerSettings
        {
            get { return m_LeftClientSettings; }
            set { m_LeftClientSettings = value; }
        }

        public IClientSettings RightFileManagerSettings
        {
            get { return m_RightClientSettings; }
            set { m_RightClientSettings = value; }
        }
    }
}
