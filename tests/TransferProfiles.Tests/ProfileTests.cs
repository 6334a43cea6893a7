/*
 * Checks behaviour shared by quick-connect, mobile quick-connect, recorded and automated transfer
 * profiles. This covers the connection type derived from the two sides, cloning, and value
 * comparison through AreClientSettingsEqual. It also covers schedule and action bookkeeping and a
 * save and load of a fully configured automated profile. Automated profiles compare each of their
 * settings, not only the two sides, and a clone gets a new ProfileGuid that its schedules follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FtpTransferCore;
using FtpTransferCore.ClientSettings;
using FtpTransferCore.FtpComponentContract;
using TransferProfiles.BeforeAfterTransferActions;
using TransferProfiles.RenameFile;
using TransferProfiles.Schedules;
using Xunit;
using Action = TransferProfiles.BeforeAfterTransferActions.Action;
using static TransferProfiles.Tests.TestData;

namespace TransferProfiles.Tests
{
    public class ProfileTests
    {
        /// <summary>
        /// Covers all sixteen pairs of the four side kinds, with the left side first in the enum
        /// name.
        /// </summary>
        [Theory]
        [InlineData("Pc", "Pc", ConnectionType.PcToPc)]
        [InlineData("Pc", "Ftp", ConnectionType.PcToFtp)]
        [InlineData("Pc", "Mobile", ConnectionType.PcToMobile)]
        [InlineData("Pc", "RemotePc", ConnectionType.PcToRemotePc)]
        [InlineData("Ftp", "Pc", ConnectionType.FtpToPc)]
        [InlineData("Ftp", "Ftp", ConnectionType.FtpToFtp)]
        [InlineData("Ftp", "Mobile", ConnectionType.FtpToMobile)]
        [InlineData("Ftp", "RemotePc", ConnectionType.FtpToRemotePc)]
        [InlineData("Mobile", "Pc", ConnectionType.MobileToPc)]
        [InlineData("Mobile", "Ftp", ConnectionType.MobileToFtp)]
        [InlineData("Mobile", "Mobile", ConnectionType.MobileToMobile)]
        [InlineData("Mobile", "RemotePc", ConnectionType.MobileToRemotePc)]
        [InlineData("RemotePc", "Pc", ConnectionType.RemotePcToPc)]
        [InlineData("RemotePc", "Ftp", ConnectionType.RemotePcToFtp)]
        [InlineData("RemotePc", "Mobile", ConnectionType.RemotePcToMobile)]
        [InlineData("RemotePc", "RemotePc", ConnectionType.RemotePcToRemotePc)]
        public void EveryKindOfProfileTellsItsConnectionTypeFromItsEndpoints(string left, string right, ConnectionType expected)
        {
            // The automated, quick-connect and recorded profiles must agree for the same two
            // sides.
            Assert.Equal(expected, new AutomatedTransferProfile("p", Client(left), Client(right)).GetConnectionType());
            Assert.Equal(expected, new QuickConnectProfile("p", Client(left), Client(right)).GetConnectionType());
            var recorded = new RecordedTransferProfile { LeftFileManagerSettings = Client(left), RightFileManagerSettings = Client(right) };
            Assert.Equal(expected, recorded.GetConnectionType());
        }

        /// <summary>
        /// One case for each non-automated profile kind, each with different side kinds.
        /// </summary>
        public static IEnumerable<object[]> QuickProfiles()
        {
            yield return new object[] { new QuickConnectProfile("Quick", Client("Pc"), Client("Ftp")) };
            yield return new object[] { new MobileQuickConnectProfile("Phone", Client("Pc"), Client("Mobile")) };
            yield return new object[] { new RecordedTransferProfile { Name = "Recorded", LeftFileManagerSettings = Client("RemotePc"), RightFileManagerSettings = Client("Ftp") } };
        }

        [Theory]
        [MemberData(nameof(QuickProfiles))]
        public void QuickAndRecordedProfilesCloneTheirKindAndSettings(ITransferProfile profile)
        {
            // The clone must keep the concrete type and name and hold its own settings objects, so
            // editing one of its sides breaks equality with the source.
            var clone = (ITransferProfile)profile.Clone();

            Assert.IsType(profile.GetType(), clone);
            Assert.Equal(profile.Name, clone.Name);
            Assert.NotSame(profile.RightFileManagerSettings, clone.RightFileManagerSettings);
            Assert.True(clone.AreClientSettingsEqual(profile));

            ((ClientSettingsBase)clone.RightFileManagerSettings).CurrentWorkingDirectory = "/elsewhere";
            Assert.False(clone.AreClientSettingsEqual(profile));
        }

        [Fact]
        public void RecordedProfileHasTheEmptyGuid()
        {
            // A recorded profile's ProfileGuid is Guid.Empty as a string, while cloning a
            // quick-connect profile gives the copy a new Guid.
            Assert.Equal(Guid.Empty.ToString(), new RecordedTransferProfile().ProfileGuid);
            var quick = new QuickConnectProfile("Quick", Client("Pc"), Client("Ftp"));
            Assert.NotEqual(quick.ProfileGuid, ((QuickConnectProfile)quick.Clone()).ProfileGuid);
        }

        /// <summary>
        /// Each entry edits one setting of a profile, keyed by the setting's name. Every edit must
        /// move the value away from what NewProfile sets, or AreClientSettingsEqual would stay true
        /// and the test would fail.
        /// </summary>
        private static readonly Dictionary<string, System.Action<AutomatedTransferProfile>> Changes = new Dictionary<string, System.Action<AutomatedTransferProfile>>
        {
            { "LeftFileManagerSettings", p => ((ClientSettingsBase)p.LeftFileManagerSettings).CurrentWorkingDirectory = "/elsewhere" },
            { "RightFileManagerSettings", p => ((FtpConnectionSettings)((FtpClientSettings)p.RightFileManagerSettings).FtpConnectionSettings).Protocol = FtpProtocol.Sftp },
            { "AutomatedTransferSettings", p => p.AutomatedTransferSettings.TransferRule = TransferRule.Synchronize },
            { "FileConflictResolution", p => p.FileConflictResolution = TransferRequest.FileConflictResolution.Skip },
            { "IsToSaveTransferReport", p => p.IsToSaveTransferReport = true },
            { "TransferReportSettingsNew", p => p.TransferReportSettingsNew.LocalSettings.LocalPath = "/reports" },
            { "LeftDeleteOptionSettings", p => p.LeftDeleteOptionSettings.FileTypeSettings.FileExtensionsToDelete.Add(".tmp") },
            { "RightDeleteOptionSettings", p => p.RightDeleteOptionSettings.IsToDeleteEmptyFolders = true },
            { "FilterCollection", p => p.FilterCollection.ExcludeFilesAndFoldersFilterSettings.ExcludedFilesAndFoldersOnLeft.Add("cache") },
            { "ActionsToPerform", p => p.AddActionToPerform(new ActionToPerform(Action.CloseApplication, Phase.After)) },
            { "RenameFileSettings", p => p.RenameFileSettings.Add(new RenameFileSettings()) },
        };

        /// <summary>
        /// Passes only the key, so each case is run and reported under the setting's name and looks
        /// up its edit in Changes.
        /// </summary>
        public static IEnumerable<object[]> ChangeNames()
        {
            return Changes.Keys.Select(name => new object[] { name });
        }

        /// <summary>
        /// Shows that AreClientSettingsEqual on an automated profile compares each of these
        /// settings: a fresh clone matches, and any single edit to the clone breaks the match.
        /// </summary>
        [Theory]
        [MemberData(nameof(ChangeNames))]
        public void AutomatedProfileCloneIsEqualUntilOneOfItsSettingsChanges(string setting)
        {
            var profile = NewProfile();
            var clone = (AutomatedTransferProfile)profile.Clone();
            Assert.True(clone.AreClientSettingsEqual(profile));

            Changes[setting](clone);

            Assert.False(clone.AreClientSettingsEqual(profile));
        }

        [Fact]
        public void AutomatedProfileCloneCopiesSchedulesActionsAndRenameRules()
        {
            var profile = NewProfile();
            profile.AddSchedule(new FolderWatcherSchedule { Name = "Watch" });
            profile.AddActionToPerform(new ActionToPerform(Action.TurnOffComputer, Phase.After));
            profile.RenameFileSettings.Add(new RenameFileSettings { RenameRule = RenameRule.PrependText, RenameRuleSettings = new PrependTextSettings { PrependText = "x_" } });

            var clone = (AutomatedTransferProfile)profile.Clone();

            // The clone is a new profile with its own Guid.
            Assert.NotEqual(profile.ProfileGuid, clone.ProfileGuid);
            var schedule = Assert.Single(clone.Schedules);
            // Schedules are copied, not shared, and the copy belongs to the clone's Guid.
            Assert.NotSame(profile.Schedules[0], schedule);
            Assert.Equal("Watch", schedule.Name);
            Assert.Equal(clone.ProfileGuid, schedule.ProfileGuid);
            var action = Assert.Single(clone.ActionsToPerform);
            Assert.Equal(Action.TurnOffComputer, action.Action);
            // Actions and rename rules are copied too, and the rename rule stays equal by value.
            Assert.NotSame(profile.ActionsToPerform[0], action);
            Assert.NotSame(profile.RenameFileSettings[0], clone.RenameFileSettings[0]);
            Assert.True(clone.RenameFileSettings[0].Equals(profile.RenameFileSettings[0]));
            Assert.True(clone.AreClientSettingsEqual(profile));
            ((RenameFileSettings)clone.RenameFileSettings[0]).RenameRuleSettings = new PrependTextSettings { PrependText = "y_" };
            // Replacing the clone's rename rule settings with different text breaks equality, so
            // rename rules take part in the comparison.
            Assert.False(clone.AreClientSettingsEqual(profile));
            // An automated profile does not equal a quick-connect profile with the same kinds of
            // sides.
            Assert.False(profile.AreClientSettingsEqual(new QuickConnectProfile("q", Client("Pc"), Client("Ftp"))));
        }

        [Fact]
        public void SchedulesFollowTheProfile()
        {
            var profile = NewProfile();
            var watcher = new FolderWatcherSchedule();
            var startup = new ApplicationStartupSchedule();
            // A new profile has no schedules.
            Assert.False(profile.HasSchedules);

            profile.AddSchedule(watcher);
            profile.AddSchedule(startup);
            // Renaming after the schedules were added still updates their ProfileName, so
            // schedules follow the profile's current name.
            profile.Name = "Renamed";

            Assert.True(profile.HasSchedules);
            // AddSchedule ties the schedule to the profile's Guid.
            Assert.Equal(profile.ProfileGuid, startup.ProfileGuid);
            Assert.All(profile.Schedules, s => Assert.Equal("Renamed", s.ProfileName));
            Assert.Same(startup, profile.GetSchedule(startup.Guid));
            // An unknown Guid gives null rather than throwing, and with no schedule marked
            // running, GetRunningSchedule gives null.
            Assert.Null(profile.GetSchedule("missing"));
            Assert.Null(profile.GetRunningSchedule());

            startup.LastRunStatusEnum = LastRunStatus.Running;
            // A schedule whose last run status is Running is the one reported as running.
            Assert.Same(startup, profile.GetRunningSchedule());

            // Removing null is accepted and changes nothing; removing the watcher leaves only the
            // startup schedule.
            profile.RemoveSchedule(null);
            profile.RemoveSchedule(watcher);
            Assert.Same(startup, Assert.Single(profile.Schedules));
        }

        [Fact]
        public void ActionsToPerformAreAdded()
        {
            var profile = NewProfile();
            // A new profile has no actions.
            Assert.False(profile.IsAnyActionToPerform());

            profile.AddActionToPerform(new ActionToPerform(Action.CloseApplication, Phase.Before));

            Assert.True(profile.IsAnyActionToPerform());
        }

        /// <summary>
        /// Fills settings across the whole profile, including one schedule of each kind and a saved
        /// report, then checks that each survives a save and load.
        /// </summary>
        [Fact]
        public void WholeProfileSavesAndLoads()
        {
            var profile = NewProfile();
            profile.IsToSaveTransferReport = true;
            profile.FileConflictResolution = TransferRequest.FileConflictResolution.Rename;
            profile.AutomatedTransferSettings.ActionAfterTransferFromLeft = ActionAfterTransfer.Delete;
            profile.FilterCollection.FileNameFilterSettings.MatchText = "report";
            profile.RightDeleteOptionSettings.FileTypeSettings.FileExtensionsToDelete.Add(".tmp");
            profile.TransferReportSettingsNew.IsToUploadReportOnFtpServer = true;
            var task = new WindowsTaskSchedule();
            // The Windows task schedule gets one trigger so the test can see its Triggers list
            // come back.
            task.Triggers.Add(new Scheduler.Trigger());
            profile.AddSchedule(task);
            profile.AddSchedule(new FolderWatcherSchedule { FolderToWatch = "/home/user/outbox" });
            profile.AddSchedule(new ApplicationStartupSchedule { Name = "At start" });
            profile.AddActionToPerform(new ActionToPerform(Phase.Before, new RunProgramSettings { ProgramFullPath = "/usr/bin/prepare" }));
            profile.RenameFileSettings.Add(new RenameFileSettings { RenameRule = RenameRule.AddAutoNumbering, RenameRuleSettings = new AddAutoNumberingSettings { AutoNumberingStartsWith = 100 } });
            profile.TransferReports.Add(new TransferReportInfo { ProfileName = "Nightly", LocationNew = TransferReportLocation.FtpAccount, Report = "<html/>" });

            var loaded = RoundTrip(profile);

            Assert.Equal(profile.ProfileGuid, loaded.ProfileGuid);
            // The name, the PC-to-FTP sides and their values come from NewProfile; the loaded Guid
            // matches, so loading keeps the saved identity instead of making a new one.
            Assert.Equal("Nightly", loaded.Name);
            Assert.Equal(ConnectionType.PcToFtp, loaded.GetConnectionType());
            Assert.True(loaded.LeftFileManagerSettings.Equals(profile.LeftFileManagerSettings));
            Assert.True(loaded.RightFileManagerSettings.Equals(profile.RightFileManagerSettings));
            Assert.Equal(TransferRequest.FileConflictResolution.Rename, loaded.FileConflictResolution);
            Assert.True(loaded.AutomatedTransferSettings.Equals(profile.AutomatedTransferSettings));
            Assert.True(loaded.FilterCollection.Equals(profile.FilterCollection));
            Assert.True(loaded.RightDeleteOptionSettings.Equals(profile.RightDeleteOptionSettings));
            Assert.True(loaded.TransferReportSettingsNew.Equals(profile.TransferReportSettingsNew));
            // Schedules load in the order they were added, each with its own kind-specific
            // setting.
            Assert.Collection(loaded.Schedules,
                s => Assert.Single(((WindowsTaskSchedule)s).Triggers),
                s => Assert.Equal("/home/user/outbox", ((FolderWatcherSchedule)s).FolderToWatch),
                s => Assert.Equal("At start", s.Name));
            // Every loaded schedule still points at the profile's Guid.
            Assert.All(loaded.Schedules, s => Assert.Equal(profile.ProfileGuid, s.ProfileGuid));
            // The action keeps its Guid and program path.
            Assert.Equal(profile.ActionsToPerform[0].Guid, loaded.ActionsToPerform[0].Guid);
            Assert.Equal("/usr/bin/prepare", loaded.ActionsToPerform[0].RunProgramSettings.ProgramFullPath);
            Assert.True(loaded.RenameFileSettings[0].Equals(profile.RenameFileSettings[0]));
            Assert.True(loaded.AreClientSettingsEqual(profile));
            // The saved report list comes back with its one entry's location.
            Assert.Equal(TransferReportLocation.FtpAccount, Assert.Single(loaded.TransferReports).LocationNew);
        }
    }
}
