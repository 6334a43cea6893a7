/*
 * Holds the report options: which transfer outcomes produce a report, and which of the PC, FTP and
 * email destinations get it, each with its own nested settings. It implements ISerializable so
 * that saved settings files store each value under a fixed name. The deserialization constructor
 * first applies SetDefaults and then reads each name, keeping the default for any name the file
 * lacks. Clone, Equals, GetHashCode and both serialization paths all cover the same eleven
 * properties.
 */
using System;
using System.Runtime.Serialization;
using FtpTransferCore.ClientSettings;
using SettingsContract;
using FtpConnectionSettings = FtpTransferCore.ClientSettings.FtpConnectionSettings;

namespace TransferProfiles
{
	[Serializable]
	public class TransferReportSettingsNew : ITransferReportSettingsNew, ISerializable
	{
		// These fields have default values so as not to break serialization on load of saved settings files, when some of the fields don't exist.
		public bool IsToSaveReportOnTransferCompleted { get; set; }
		public SaveReportAction SaveReportAction { get; set; }
		public bool IsToSaveReportWhenNoFilesToTransfer { get; set; }
		public bool IsToSaveReportWhenTransferFailedToStart { get; set; }
		public bool IsToSaveReportWhenTransferManuallyStopped { get; set; }
		public bool IsToSaveReportOnPcLocaton { get; set; }
		public bool IsToUploadReportOnFtpServer { get; set; }
		public bool IsToSendReportAsEmail { get; set; }

		public ILocalSettings LocalSettings { get; set; }
		public IFtpConnectionSettingsEx FtpConnectionSettingsEx { get; set; }
		public IEmailSettings EmailSettings { get; set; }

		public TransferReportSettingsNew()
		{
			SetDefaults();
		}

		public void SetDefaults()
		{
			// By default a report is saved for every listed outcome and only on the PC, and the
			// nested settings start as new default objects.
			IsToSaveReportOnTransferCompleted = true;
			IsToSaveReportWhenNoFilesToTransfer =
				IsToSaveReportWhenTransferFailedToStart =
				IsToSaveReportWhenTransferManuallyStopped = true;
			SaveReportAction = SaveReportAction.AlwaysOrNoFilesToTransfer;
			IsToSaveReportOnPcLocaton = true;
			IsToSendReportAsEmail = IsToUploadReportOnFtpServer = false;

			LocalSettings = new LocalSettings();
			FtpConnectionSettingsEx = new FtpConnectionSettingsEx();
			EmailSettings = new EmailSettings();
		}

		public object Clone()
		{
			// Plain values are copied directly. Each nested settings object is replaced by its own
			// Clone result, cast back to its interface. The initializer runs after the default
			// constructor, so the objects SetDefaults creates are overwritten.
			return new TransferReportSettingsNew
			{
				IsToSaveReportOnTransferCompleted = IsToSaveReportOnTransferCompleted,
				SaveReportAction = SaveReportAction,
				IsToSaveReportWhenNoFilesToTransfer = IsToSaveReportWhenNoFilesToTransfer,
				IsToSaveReportWhenTransferFailedToStart = IsToSaveReportWhenTransferFailedToStart,
				IsToSaveReportWhenTransferManuallyStopped = IsToSaveReportWhenTransferManuallyStopped,
				IsToSaveReportOnPcLocaton = IsToSaveReportOnPcLocaton,
				IsToUploadReportOnFtpServer = IsToUploadReportOnFtpServer,
				IsToSendReportAsEmail = IsToSendReportAsEmail,

				LocalSettings = LocalSettings.Clone() as ILocalSettings,
				FtpConnectionSettingsEx = FtpConnectionSettingsEx.Clone() as IFtpConnectionSettingsEx,
				EmailSettings = EmailSettings.Clone() as IEmailSettings
			};
		}

		public bool Equals(ISettings other)
		{
			// Any ISettings that is not an ITransferReportSettingsNew becomes null and compares
			// unequal.
			return Equals(other as ITransferReportSettingsNew);
		}

		private bool Equals(ITransferReportSettingsNew other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Unlike TransferReportSettings, every property is compared, including all three
			// nested settings whichever destinations are switched on.
			return IsToSaveReportOnTransferCompleted == other.IsToSaveReportOnTransferCompleted &&
			       SaveReportAction == other.SaveReportAction && IsToSaveReportWhenNoFilesToTransfer == other.IsToSaveReportWhenNoFilesToTransfer &&
			       IsToSaveReportWhenTransferFailedToStart == other.IsToSaveReportWhenTransferFailedToStart && IsToSaveReportWhenTransferManuallyStopped == other.IsToSaveReportWhenTransferManuallyStopped &&
			       IsToSaveReportOnPcLocaton == other.IsToSaveReportOnPcLocaton && IsToUploadReportOnFtpServer == other.IsToUploadReportOnFtpServer && IsToSendReportAsEmail == other.IsToSendReportAsEmail &&
			       LocalSettings.Equals(other.LocalSettings) &&
			       FtpConnectionSettingsEx.Equals(other.FtpConnectionSettingsEx) &&
			       EmailSettings.Equals(other.EmailSettings);
		}

		/// <summary>
		/// Called by the formatter when a saved file is loaded. SetDefaults runs first so that each
		/// GetValue call below can pass the current default as its fallback. A file that lacks a
		/// field then loads with that field at its default.
		/// </summary>
		private TransferReportSettingsNew(SerializationInfo serializationInfo, StreamingContext context)
		{
			SetDefaults();

			if (serializationInfo == null)
			{
				throw new ArgumentNullException("serializationInfo");
			}

			// Names must match the ones written in GetObjectData exactly, or the value is silently
			// replaced by its default.
			IsToSaveReportOnTransferCompleted = GetValue(serializationInfo, "IsToSaveReportOnTransferCompleted", IsToSaveReportOnTransferCompleted);
			IsToSaveReportWhenNoFilesToTransfer = GetValue(serializationInfo, "IsToSaveReportWhenNoFilesToTransfer", IsToSaveReportWhenNoFilesToTransfer);
			SaveReportAction = GetValue(serializationInfo, "SaveReportAction", SaveReportAction);
			IsToSaveReportWhenTransferFailedToStart = GetValue(serializationInfo, "IsToSaveReportWhenTransferFailedToStart", IsToSaveReportWhenTransferFailedToStart);
			IsToSaveReportWhenTransferManuallyStopped = GetValue(serializationInfo, "IsToSaveReportWhenTransferManuallyStopped", IsToSaveReportWhenTransferManuallyStopped);
			IsToSaveReportOnPcLocaton = GetValue(serializationInfo, "IsToSaveReportOnPcLocaton", IsToSaveReportOnPcLocaton);
			IsToUploadReportOnFtpServer = GetValue(serializationInfo, "IsToUploadReportOnFtpServer", IsToUploadReportOnFtpServer);
			IsToSendReportAsEmail = GetValue(serializationInfo, "IsToSendReportAsEmail", IsToSendReportAsEmail);

			LocalSettings = GetValue(serializationInfo, "LocalSettings", LocalSettings);
			FtpConnectionSettingsEx = GetValue(serializationInfo, "FtpConnectionSettingsEx", FtpConnectionSettingsEx);
			EmailSettings = GetValue(serializationInfo, "EmailSettings", EmailSettings);
		}

		// Returns the given default value where the field is missing from the settings file.
		private static T GetValue<T>(SerializationInfo serializationInfo, string name, T defaultValue)
		{
			try
			{
				// SerializationInfo.GetValue throws SerializationException when the name is
				// absent, and that exception is turned into the default. Other exception types are
				// not caught and reach the caller.
				return (T)serializationInfo.GetValue(name, typeof(T));
			}
			catch (SerializationException)
			{
				return defaultValue;
			}
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// Each value is written under the property's own name, the same key the
			// deserialization constructor reads. Renaming a key here without changing it there
			// makes saved files fall back to the default for that value.
			info.AddValue("IsToSaveReportOnTransferCompleted", IsToSaveReportOnTransferCompleted);
			info.AddValue("SaveReportAction", SaveReportAction);
			info.AddValue("IsToSaveReportWhenNoFilesToTransfer", IsToSaveReportWhenNoFilesToTransfer);
			info.AddValue("IsToSaveReportWhenTransferFailedToStart", IsToSaveReportWhenTransferFailedToStart);
			info.AddValue("IsToSaveReportWhenTransferManuallyStopped", IsToSaveReportWhenTransferManuallyStopped);
			info.AddValue("IsToSaveReportOnPcLocaton", IsToSaveReportOnPcLocaton);
			info.AddValue("IsToUploadReportOnFtpServer", IsToUploadReportOnFtpServer);
			info.AddValue("IsToSendReportAsEmail", IsToSendReportAsEmail);

			// The nested settings are stored as objects, so their runtime types must be
			// serializable for the formatter to write them.
			info.AddValue("LocalSettings", LocalSettings);
			info.AddValue("FtpConnectionSettingsEx", FtpConnectionSettingsEx);
			info.AddValue("EmailSettings", EmailSettings);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Each step multiplies the running hash by 397 and XORs in the next value, so the
				// order of properties affects the result. Unchecked lets the multiplication wrap
				// on overflow instead of throwing in a checked build. For example, a true first
				// flag hashes to 1, which becomes 397 before the enum value is XORed in.
				var hashCode = IsToSaveReportOnTransferCompleted.GetHashCode();
				hashCode = (hashCode * 397) ^ (int)SaveReportAction;
				hashCode = (hashCode * 397) ^ IsToSaveReportWhenNoFilesToTransfer.GetHashCode();
				hashCode = (hashCode * 397) ^ IsToSaveReportWhenTransferFailedToStart.GetHashCode();
				hashCode = (hashCode * 397) ^ IsToSaveReportWhenTransferManuallyStopped.GetHashCode();
				hashCode = (hashCode * 397) ^ IsToSaveReportOnPcLocaton.GetHashCode();
				hashCode = (hashCode * 397) ^ IsToUploadReportOnFtpServer.GetHashCode();
				hashCode = (hashCode * 397) ^ IsToSendReportAsEmail.GetHashCode();
				hashCode = (hashCode * 397) ^ LocalSettings.GetHashCode();
				hashCode = (hashCode * 397) ^ FtpConnectionSettingsEx.GetHashCode();
				hashCode = (hashCode * 397) ^ EmailSettings.GetHashCode();
				return hashCode;
			}
		}
	}
}
