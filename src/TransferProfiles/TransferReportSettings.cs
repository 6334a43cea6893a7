/*
 * Holds where and when a transfer report is saved: on the PC, on an FTP server or by email. The
 * constructor fills every property through SetDefaults. Clone copies the plain values and takes
 * Clone of the nested FTP and email settings. Equals compares the shared fields first and then
 * only the settings of the chosen save location.
 */
using System;
using FtpTransferCore.ClientSettings;
using FtpTransferCore.FtpComponentContract;
using SettingsContract;
using FtpConnectionSettings = FtpTransferCore.ClientSettings.FtpConnectionSettings;

namespace TransferProfiles
{
	[Serializable]
	public class TransferReportSettings : ITransferReportSettings
	{
		public SaveReportAction SaveReportAction { get; private set; }

		public ReportSaveLocation ReportSaveLocation { get; private set; }

		public string LocalPath { get; private set; }

		public IFtpConnectionSettings FtpConnectionSettings { get; private set; }

		public string FtpPath { get; set; }

		public bool IsToOverwriteReports { get; private set; }

		public IEmailSettings EmailSettings { get; private set; }

		public TransferReportSettings()
		{
			SetDefaults();
		}

		public void SetDefaults()
		{
			SaveReportAction = TransferProfiles.SaveReportAction.AlwaysOrNoFilesToTransfer;
			ReportSaveLocation = ReportSaveLocation.Pc;
			LocalPath = GetDefaultFolderPathForReports();
			FtpPath = null;
			IsToOverwriteReports = false;
			FtpConnectionSettings = new FtpConnectionSettings();
		    EmailSettings = new EmailSettings();
		}

		private static string GetDefaultFolderPathForReports()
		{
			// Builds the default folder by joining the user's Personal folder with the relative
			// folder name from the project resources.
			return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Properties.Resources.RelativeReportsFolder);
		}

		public object Clone()
		{
			// The object initializer runs after the parameterless constructor, so the nested
			// objects SetDefaults creates are then replaced by the clones.
			return new TransferReportSettings
			{
				SaveReportAction = SaveReportAction,
				ReportSaveLocation = ReportSaveLocation,
				LocalPath = LocalPath,
				FtpPath = FtpPath,
				IsToOverwriteReports = IsToOverwriteReports,
				FtpConnectionSettings = FtpConnectionSettings.Clone() as IFtpConnectionSettings,
				EmailSettings = EmailSettings.Clone() as IEmailSettings
			};
		}

		public bool Equals(ISettings other)
		{
			// A settings object of any other type becomes null here, so the private overload
			// returns false for it.
			return Equals(other as ITransferReportSettings);
		}

		private bool Equals(ITransferReportSettings other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return SaveReportAction == other.SaveReportAction &&
			       ReportSaveLocation == other.ReportSaveLocation &&
			       IsToOverwriteReports == other.IsToOverwriteReports &&
			       IsSaveLocationSettingsEqual(other);
		}

		private bool IsSaveLocationSettingsEqual(ITransferReportSettings other)
		{
			// The caller has already matched ReportSaveLocation, so switching on either side gives
			// the same result. Only the active location's settings count: two Pc settings that
			// differ only in FtpPath or EmailSettings are equal.
			switch (other.ReportSaveLocation)
			{
				case ReportSaveLocation.Ftp:
					return string.Equals(FtpPath, other.FtpPath, StringComparison.InvariantCultureIgnoreCase) &&
					       FtpConnectionSettings.Equals(other.FtpConnectionSettings);
				case ReportSaveLocation.Email:
					return EmailSettings.Equals(other.EmailSettings);
			}
			return string.Equals(LocalPath, other.LocalPath, StringComparison.InvariantCultureIgnoreCase);
		}
	}
}
