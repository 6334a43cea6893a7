/*
 * Tests the settings objects a transfer profile holds: the filter collection, delete options,
 * automated transfer settings and both kinds of report settings. Most are checked the same way.
 * Clone must give an object that Equals the source, and changing one setting on the copy must
 * break equality while the source stays unchanged. A BinaryFormatter round trip through TestData
 * must keep them equal. Tables of named changes drive the theories. The report settings tests also
 * show which fields Equals compares ignoring case, and which fields it skips for the chosen save
 * location.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FtpTransferCore.ClientSettings;
using FtpTransferCore.FtpComponentContract;
using SettingsContract;
using TransferProfiles.DeleteOptions;
using TransferProfiles.TransferFilters;
using Xunit;
using static TransferProfiles.Tests.TestData;

namespace TransferProfiles.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Each entry moves exactly one filter away from its default; the keys feed FilterNames and
        /// so the theory cases, so covering a new filter needs only an entry here.
        /// </summary>
        private static readonly Dictionary<string, Action<FilterCollection>> FilterChanges = new Dictionary<string, Action<FilterCollection>>
        {
            { "ExcludeFilesAndFolders", f => f.ExcludeFilesAndFoldersFilterSettings.ExcludedFilesAndFoldersOnRight.Add("logs") },
            { "ModificationDate", f => f.ModificationDateFilterSettings.DurationRange = DurationRange.InTheLast },
            { "FileSize", f => f.FileSizeFilterSettings.UpperLimitUnit = FileSizeUnit.Gb },
            { "FileName", f => f.FileNameFilterSettings.MatchText = "report" },
            { "FileType", f => f.FileTypeFilterSettings.ExcludedExtensions.Add(".bak") },
        };

        public static IEnumerable<object[]> FilterNames()
        {
            // Wraps each key in a one-item argument array, the shape MemberData needs for a theory
            // with one parameter.
            return FilterChanges.Keys.Select(name => new object[] { name });
        }

        [Theory]
        [MemberData(nameof(FilterNames))]
        public void FilterCloneIsEqualAndIndependentUntilAFilterChanges(string filter)
        {
            var filters = new FilterCollection();
            var clone = (FilterCollection)filters.Clone();
            Assert.True(filters.Equals(clone));

            FilterChanges[filter](clone);

            Assert.False(filters.Equals(clone));
            // The source must still equal a new collection, so the change made on the clone did
            // not reach the source's inner filter settings.
            Assert.True(filters.Equals(new FilterCollection()));
        }

        [Fact]
        public void FilterSetDefaultsResetsEveryFilter()
        {
            var filters = new FilterCollection();
            foreach (var change in FilterChanges.Values)
            {
                change(filters);
            }

            // Applies after all five filter changes, so it must undo every one for the collection
            // to equal a new one.
            filters.SetDefaults();

            Assert.True(filters.Equals(new FilterCollection()));
        }

        /// <summary>
        /// Each entry moves exactly one delete option away from its default; the keys feed
        /// DeleteOptionNames.
        /// </summary>
        private static readonly Dictionary<string, Action<DeleteOptionSettings>> DeleteChanges = new Dictionary<string, Action<DeleteOptionSettings>>
        {
            { "IsToDeleteEmptyFolders", d => d.IsToDeleteEmptyFolders = true },
            { "ModificationDate", d => d.ModificationDateSettings.IntervalType = IntervalType.Hours },
            { "FileSize", d => d.FileSizeSettings.ComparisonMode = FileSizeComparisonMode.GreaterThan },
            { "FileName", d => d.FileNameSettings.FileNameMatchingMode = FileNameMatchingMode.Containing },
            { "FileType", d => d.FileTypeSettings.FileExtensionsToDelete.Add(".log") },
        };

        public static IEnumerable<object[]> DeleteOptionNames()
        {
            return DeleteChanges.Keys.Select(name => new object[] { name });
        }

        [Theory]
        [MemberData(nameof(DeleteOptionNames))]
        public void DeleteOptionCloneIsEqualAndIndependentUntilAnOptionChanges(string option)
        {
            var options = new DeleteOptionSettings();
            // The source's extension list is not empty, and the FileType change adds to the
            // clone's list, so the check below catches a clone whose list is the source's own.
            options.FileTypeSettings.FileExtensionsToDelete.Add(".tmp");
            var clone = (DeleteOptionSettings)options.Clone();
            Assert.True(options.Equals(clone));

            DeleteChanges[option](clone);

            Assert.False(options.Equals(clone));
            Assert.Equal(new[] { ".tmp" }, options.FileTypeSettings.FileExtensionsToDelete);
        }

        [Fact]
        public void DeleteOptionsSaveAndLoad()
        {
            var options = new DeleteOptionSettings();
            foreach (var change in DeleteChanges.Values)
            {
                change(options);
            }

            // Every delete change is applied first, so all compared fields differ from their
            // defaults when saved.
            var loaded = RoundTrip(options);

            Assert.True(options.Equals(loaded));
            // Starting from an empty default list, the FileType change leaves one entry, and the
            // load must keep exactly that entry.
            Assert.Equal(new[] { ".log" }, loaded.FileTypeSettings.FileExtensionsToDelete);
            // Proves the loaded values are not defaults, so the equality above does not pass only
            // because both sides are new.
            Assert.False(new DeleteOptionSettings().Equals(loaded));
        }

        [Fact]
        public void AutomatedTransferSettingsDefaultCloneAndCompareMoveLocationsIgnoringCase()
        {
            var settings = new AutomatedTransferSettings();
            Assert.Equal(TransferRule.TransferLeftToRight, settings.TransferRule);
            Assert.Equal(ActionAfterTransfer.None, settings.ActionAfterTransferFromLeft);
            Assert.Equal(ActionAfterTransfer.None, settings.ActionAfterTransferFromRight);
            Assert.Equal(string.Empty, settings.LeftMoveLocation);

            settings.ActionAfterTransferFromLeft = ActionAfterTransfer.Move;
            settings.LeftMoveLocation = "/Archive";
            settings.IsToRenameFileAfterTransfer = true;
            var clone = (AutomatedTransferSettings)settings.Clone();
            Assert.True(settings.Equals(clone));

            // Move locations compare ignoring case: /Archive and /ARCHIVE count as equal.
            clone.LeftMoveLocation = "/ARCHIVE";
            Assert.True(settings.Equals(clone));

            // RightMoveLocation is still compared even though the action after transfer from the
            // right is None.
            clone.RightMoveLocation = "/Done";
            Assert.False(settings.Equals(clone));
        }

        /// <summary>
        /// Sets a property through reflection so a setter the tests cannot call directly can still
        /// be used. GetProperty by name finds only public properties, so a name it does not find
        /// gives null and then a NullReferenceException.
        /// </summary>
        private static void SetPrivate(object settings, string property, object value)
        {
            settings.GetType().GetProperty(property).SetValue(settings, value);
        }

        /// <summary>
        /// The last argument says whether the settings should still be equal after the change.
        /// Fields of a location other than the chosen one are ignored: with Pc a new FtpPath leaves
        /// them equal, but with Ftp it does not. SaveReportAction counts at any location.
        /// </summary>
        [Theory]
        [InlineData(ReportSaveLocation.Pc, "LocalPath", false)]
        [InlineData(ReportSaveLocation.Pc, "FtpPath", true)]
        [InlineData(ReportSaveLocation.Ftp, "FtpPath", false)]
        [InlineData(ReportSaveLocation.Ftp, "FtpConnection", false)]
        [InlineData(ReportSaveLocation.Ftp, "LocalPath", true)]
        [InlineData(ReportSaveLocation.Email, "Email", false)]
        [InlineData(ReportSaveLocation.Email, "LocalPath", true)]
        [InlineData(ReportSaveLocation.Pc, "SaveReportAction", false)]
        public void ReportSettingsCompareOnlyWhatTheirSaveLocationUses(ReportSaveLocation location, string change, bool equal)
        {
            var settings = new TransferReportSettings { FtpPath = "/Reports" };
            SetPrivate(settings, "ReportSaveLocation", location);
            var other = (TransferReportSettings)settings.Clone();
            Assert.True(settings.Equals(other));
            // FtpPath compares ignoring case at every save location, Pc included.
            other.FtpPath = "/REPORTS";
            Assert.True(settings.Equals(other));

            switch (change)
            {
                case "LocalPath": SetPrivate(other, "LocalPath", "/elsewhere"); break;
                case "FtpPath": other.FtpPath = "/other"; break;
                // The settings are cast to their concrete class because the property exposes them
                // through an interface that does not let the test set Protocol.
                case "FtpConnection": ((FtpConnectionSettings)other.FtpConnectionSettings).Protocol = FtpProtocol.Ftps; break;
                case "Email": ((EmailSettings)other.EmailSettings).To = "admin@example.org"; break;
                default: SetPrivate(other, "SaveReportAction", SaveReportAction.Always); break;
            }

            Assert.Equal(equal, settings.Equals(other));
        }

        [Fact]
        public void NewReportSettingsDefaults()
        {
            var settings = new TransferReportSettingsNew();

            // The new report settings default to a Transfer Reports folder under the user's
            // personal folder, and the older settings type checked at the end uses Reports.
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Transfer Reports"), settings.LocalSettings.LocalPath);
            Assert.Equal("/", settings.FtpConnectionSettingsEx.FtpPath);
            Assert.Equal(Email.Contract.ConnectionType.System, settings.EmailSettings.ConnectionType);
            Assert.Equal(25, settings.EmailSettings.MailServerPort);
            Assert.Equal(SaveReportAction.AlwaysOrNoFilesToTransfer, settings.SaveReportAction);
            Assert.True(settings.IsToSaveReportOnPcLocaton);
            Assert.False(settings.IsToSendReportAsEmail);
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Reports"), new TransferReportSettings().LocalPath);
        }

        /// <summary>
        /// Local path, FTP path and email recipient compare ignoring case, while a change of
        /// password case breaks equality; settings of a location are compared even when that
        /// location is not in use.
        /// </summary>
        [Theory]
        [InlineData("LocalPathCase", true)]
        [InlineData("LocalPath", false)]
        [InlineData("IsToOverwriteReports", false)]
        [InlineData("FtpPathCase", true)]
        [InlineData("FtpProtocol", false)]
        [InlineData("EmailCase", true)]
        [InlineData("EmailPort", false)]
        [InlineData("EmailPasswordCase", false)]
        [InlineData("IsToSendReportAsEmail", false)]
        public void NewReportSettingsCloneComparesEveryLocation(string change, bool equal)
        {
            var settings = new TransferReportSettingsNew();
            settings.LocalSettings.LocalPath = "/Reports";
            settings.FtpConnectionSettingsEx.FtpPath = "/Upload";
            ((EmailSettings)settings.EmailSettings).To = "ops@example.org";
            ((EmailSettings)settings.EmailSettings).MailServerPassword = "secret";
            var other = (TransferReportSettingsNew)settings.Clone();
            // Cast once before the switch so the email cases can change the clone's concrete email
            // settings.
            var email = (EmailSettings)other.EmailSettings;

            switch (change)
            {
                case "LocalPathCase": other.LocalSettings.LocalPath = "/REPORTS"; break;
                case "LocalPath": other.LocalSettings.LocalPath = "/Other"; break;
                case "IsToOverwriteReports": other.LocalSettings.IsToOverwriteReports = true; break;
                case "FtpPathCase": other.FtpConnectionSettingsEx.FtpPath = "/upload"; break;
                case "FtpProtocol": ((FtpConnectionSettings)other.FtpConnectionSettingsEx.FtpConnectionSettings).Protocol = FtpProtocol.Sftp; break;
                case "EmailCase": email.To = "OPS@example.org"; break;
                case "EmailPort": email.MailServerPort = 587; break;
                case "EmailPasswordCase": email.MailServerPassword = "Secret"; break;
                default: other.IsToSendReportAsEmail = true; break;
            }

            Assert.Equal(equal, settings.Equals(other));
            // The source keeps its path after any change to the clone, so the clone has its own
            // local settings object.
            Assert.Equal("/Reports", settings.LocalSettings.LocalPath);
        }

        [Fact]
        public void NewReportSettingsSaveAndLoad()
        {
            var settings = new TransferReportSettingsNew { IsToSendReportAsEmail = true, SaveReportAction = SaveReportAction.OnFailure };
            settings.LocalSettings.LocalPath = "/Reports";
            // The connection settings are replaced with a non-default protocol, so the round trip
            // must carry that nested object too.
            settings.FtpConnectionSettingsEx.FtpConnectionSettings = new FtpConnectionSettings { Protocol = FtpProtocol.Ftps };
            var email = (EmailSettings)settings.EmailSettings;
            email.ConnectionType = Email.Contract.ConnectionType.Smtp;
            email.OutgoingMailServer = "mail.example.org";

            var loaded = RoundTrip(settings);

            Assert.True(settings.Equals(loaded));
            // The argument is typed as ISettings, so overload resolution picks an Equals that
            // takes ISettings where one exists.
            Assert.False(new TransferReportSettingsNew().Equals((ISettings)loaded));
            Assert.Equal("mail.example.org", loaded.EmailSettings.OutgoingMailServer);
        }

        [Fact]
        public void NewReportSettingsLoadAFileWithoutSomeOfTheirFields()
        {
            var settings = new TransferReportSettingsNew { IsToSendReportAsEmail = true, IsToSaveReportOnPcLocaton = false };
            settings.LocalSettings.LocalPath = "/Reports";

            // With both fields left out, the load falls back to false and to new email settings.
            // IsToSaveReportOnPcLocaton stays in the stream, so it loads as the saved false and
            // not the default true.
            var loaded = LoadAsSavedByAnOlderVersion(settings, new Dictionary<string, object>(), "IsToSendReportAsEmail", "EmailSettings");

            Assert.False(loaded.IsToSendReportAsEmail);
            Assert.True(loaded.EmailSettings.Equals(new EmailSettings()));
            Assert.False(loaded.IsToSaveReportOnPcLocaton);
            Assert.Equal("/Reports", loaded.LocalSettings.LocalPath);
        }
    }
}
