/*
 * Tests the schedule types that run transfer profiles: saving and loading a Windows task schedule
 * with BinaryFormatter, including a stream that lacks optional fields, then cloning,
 * critical-settings comparison, property change notices and expiry. Saving and loading go through
 * the TestData helpers Saved, RoundTrip and LoadAsSavedByAnOlderVersion. Each test builds its own
 * schedules, so no state passes between tests. NewTaskSchedule gives a task schedule with its
 * compared fields filled in and one trigger, and the round-trip and clone checks depend on those
 * values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Scheduler;
using TransferProfiles.Schedules;
using Xunit;
using static TransferProfiles.Tests.TestData;

namespace TransferProfiles.Tests
{
    public class ScheduleTests
    {
        /// <summary>
        /// Builds a new schedule on each call, so a test that changes it cannot affect another
        /// test; the single trigger lets tests check that the trigger list survives saving and
        /// cloning with exactly one entry.
        /// </summary>
        private static WindowsTaskSchedule NewTaskSchedule()
        {
            var schedule = new WindowsTaskSchedule
            {
                Guid = "task-1",
                Name = "Nightly",
                UserName = "user",
                Password = "secret",
                ProfileGuid = "profile-1",
                ProfileName = "Profile",
                IsToPerformAutomatedTransfer = true,
                LastRunStatusEnum = LastRunStatus.Completed,
                LastRuntime = new DateTime(2026, 12, 1, 2, 0, 0),
                NextRuntime = "tomorrow",
                ScheduleType = ScheduleType.EveryNDays,
                Report = "ok"
            };
            // Triggers is added to and not assigned, so the list must already exist on a newly
            // constructed schedule.
            schedule.Triggers.Add(new Trigger());
            return schedule;
        }

        [Fact]
        public void TaskScheduleSaveAndLoad()
        {
            var schedule = NewTaskSchedule();
            schedule.RunLevel = TaskRunLevel.Highest;
            schedule.WakeComputerToRun = true;

            var loaded = RoundTrip(schedule);

            // Read as UTF-8, the saved bytes must not contain the plain password, yet the loaded
            // copy gets it back below, so the password is stored in some other form and restored
            // on load.
            Assert.DoesNotContain("secret", Encoding.UTF8.GetString(Saved(schedule)));
            Assert.Equal("task-1", loaded.Guid);
            Assert.Equal("Nightly", loaded.Name);
            Assert.Equal("secret", loaded.Password);
            Assert.Equal("profile-1", loaded.ProfileGuid);
            Assert.Equal("Profile", loaded.ProfileName);
            Assert.True(loaded.IsToPerformAutomatedTransfer);
            Assert.Equal(LastRunStatus.Completed, loaded.LastRunStatusEnum);
            // Compared against the source value and not a literal, so the loaded time must match
            // to the tick.
            Assert.Equal(schedule.LastRuntime, loaded.LastRuntime);
            Assert.Equal("tomorrow", loaded.NextRuntime);
            Assert.Equal(ScheduleType.EveryNDays, loaded.ScheduleType);
            Assert.Equal("ok", loaded.Report);
            Assert.Equal(TaskRunLevel.Highest, loaded.RunLevel);
            Assert.True(loaded.WakeComputerToRun);
            Assert.Single(loaded.Triggers);
        }

        [Fact]
        public void TaskScheduleLoadsAStreamWithoutItsOptionalFields()
        {
            // Drops both status fields and both schedule type fields, and stores Password as the
            // plain value given; the load must default the enums to None and the strings to null,
            // still read the plain password, and keep the other fields.
            var loaded = LoadAsSavedByAnOlderVersion(NewTaskSchedule(), new Dictionary<string, object> { { "Password", "secret" } }, "LastRunStatus", "LastRunStatusEnum", "ScheduleTriggerType", "ScheduleType");

            Assert.Equal(LastRunStatus.None, loaded.LastRunStatusEnum);
            Assert.Equal(ScheduleType.None, loaded.ScheduleType);
            Assert.Null(loaded.LastRunStatus);
            Assert.Null(loaded.ScheduleTriggerType);
            Assert.Equal("profile-1", loaded.ProfileGuid);
            Assert.Equal("secret", loaded.Password);
            Assert.Single(loaded.Triggers);
        }

        /// <summary>
        /// Each entry changes exactly one setting that AreCriticalSettingsEqual must compare; the
        /// key is also an InlineData value of the theory below, so a new critical setting needs
        /// both an entry here and an InlineData line.
        /// </summary>
        private static readonly Dictionary<string, Action<WindowsTaskSchedule>> TaskChanges = new Dictionary<string, Action<WindowsTaskSchedule>>
        {
            { "Triggers", s => s.Triggers.Add(new Trigger()) },
            { "Enabled", s => s.Enabled = false },
            { "WakeComputerToRun", s => s.WakeComputerToRun = true },
            { "RunIfComputerIsOnACPower", s => s.RunIfComputerIsOnACPower = true },
            { "RunEvenIfNotLoggedOn", s => s.RunEvenIfNotLoggedOn = false },
            { "UserName", s => s.UserName = "other" },
            { "Password", s => s.Password = "other" },
            { "Description", s => s.Description = "other" },
            { "RunLevel", s => s.RunLevel = TaskRunLevel.Highest },
            { "IsToPerformAutomatedTransfer", s => s.IsToPerformAutomatedTransfer = false },
            { "Name", s => s.Name = "other" },
        };

        [Theory]
        [InlineData("Triggers")]
        [InlineData("Enabled")]
        [InlineData("WakeComputerToRun")]
        [InlineData("RunIfComputerIsOnACPower")]
        [InlineData("RunEvenIfNotLoggedOn")]
        [InlineData("UserName")]
        [InlineData("Password")]
        [InlineData("Description")]
        [InlineData("RunLevel")]
        [InlineData("IsToPerformAutomatedTransfer")]
        [InlineData("Name")]
        public void TaskScheduleCloneKeepsCriticalSettingsUntilOneChanges(string setting)
        {
            var schedule = NewTaskSchedule();
            // Set to true first so that the RunEvenIfNotLoggedOn entry, which sets false, really
            // changes the value; Enabled likewise starts true because it follows
            // IsToPerformAutomatedTransfer.
            schedule.RunEvenIfNotLoggedOn = true;
            var clone = (WindowsTaskSchedule)schedule.Clone();
            // Run-time fields and State are changed on the clone before the first comparison, so
            // they must not count as critical settings.
            clone.LastRuntime = DateTime.Now;
            clone.NextRuntime = "later";
            clone.Report = "failed";
            clone.State = ScheduleState.Modified;
            // The clone holds the very same Trigger instance as the source.
            Assert.Same(schedule.Triggers[0], Assert.Single(clone.Triggers));
            Assert.Equal("profile-1", clone.ProfileGuid);
            Assert.True(schedule.AreCriticalSettingsEqual(clone));

            TaskChanges[setting](clone);

            Assert.False(schedule.AreCriticalSettingsEqual(clone));
            // The Triggers entry added a trigger to the clone, and the source still has one, so
            // the clone has its own list even though the list items are shared.
            Assert.Single(schedule.Triggers);
        }

        [Fact]
        public void TaskScheduleCloneKeepsItsRunSettings()
        {
            var schedule = NewTaskSchedule();
            schedule.RunLevel = TaskRunLevel.Highest;
            schedule.WakeComputerToRun = true;
            schedule.RunIfComputerIsOnACPower = true;
            schedule.Description = "Nightly backup";

            // Run level, wake, power and description are set away from their defaults, so a clone
            // that dropped any of them would fail the comparison.
            Assert.True(schedule.AreCriticalSettingsEqual((WindowsTaskSchedule)schedule.Clone()));
        }

        [Fact]
        public void TaskScheduleEnabledFollowsAutomatedTransferAndNamesComeFromResources()
        {
            var schedule = new WindowsTaskSchedule();
            Assert.True(schedule.Enabled);
            // Two new schedules of different types compare unequal here.
            Assert.False(schedule.AreCriticalSettingsEqual(new FolderWatcherSchedule()));

            schedule.IsToPerformAutomatedTransfer = false;
            Assert.False(schedule.Enabled);
            schedule.IsToPerformAutomatedTransfer = true;
            Assert.True(schedule.Enabled);

            // The names are checked against fixed text, so changing the resource strings fails
            // this test.
            Assert.Equal("Transfer Profiles", schedule.ProductShortName);
            Assert.Equal("Runs an automated transfer of First Spirit at its scheduled time.", schedule.ProductLongName);
        }

        [Fact]
        public void FolderWatcherScheduleTaskNameCloneAndCriticalSettings()
        {
            var schedule = new FolderWatcherSchedule
            {
                Name = "Watch",
                FolderToWatch = "/home/user/outbox",
                FileSystemItemChangeTypes = FileSystemItemChangeType.CreatedOrModified | FileSystemItemChangeType.Renamed,
                IsIncludeSubFolders = true,
                WaitMinutes = 5,
                ProfileGuid = "profile-1",
                ProfileName = "Profile"
            };
            // The Guid is the fixed prefix, an underscore and 36 characters of lowercase hex and
            // dashes, the length of a hyphenated Guid string.
            Assert.Matches("^FSRESS_[0-9a-f-]{36}$", schedule.Guid);
            Assert.Equal(ScheduleType.OnFolderChange, schedule.ScheduleType);
            // A new folder watcher starts at Empty, while a task schedule loaded without its
            // status gets None.
            Assert.Equal(LastRunStatus.Empty, schedule.LastRunStatusEnum);

            var clone = (FolderWatcherSchedule)schedule.Clone();

            // The clone gets a new Guid but keeps the name, so Guid is not one of the critical
            // settings compared next.
            Assert.NotEqual(schedule.Guid, clone.Guid);
            Assert.Equal("Watch", clone.Name);
            Assert.True(schedule.AreCriticalSettingsEqual(clone));
            // WaitMinutes counts as a critical setting: changing it from 5 to 10 breaks equality.
            clone.WaitMinutes = 10;
            Assert.False(schedule.AreCriticalSettingsEqual(clone));
            Assert.False(schedule.AreCriticalSettingsEqual(new ApplicationStartupSchedule()));
        }

        [Fact]
        public void FolderWatcherScheduleTellsWhichPropertyChanged()
        {
            var schedule = new FolderWatcherSchedule();
            var changed = new List<string>();
            schedule.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            schedule.ProfileName = "p";
            schedule.LastRuntime = DateTime.Now;
            schedule.NextRuntime = "n";
            schedule.LastRunStatus = "s";
            schedule.LastRunStatusEnum = LastRunStatus.Running;

            // Each setter must raise exactly one event named after its own property, in the order
            // the properties were set; a missing or repeated event breaks the sequence.
            Assert.Equal(new[] { "ProfileName", "LastRuntime", "NextRuntime", "LastRunStatus", "LastRunStatusEnum" }, changed);
        }

        [Fact]
        public void StartupScheduleTaskNameCloneAndCriticalSettings()
        {
            var schedule = new ApplicationStartupSchedule { Name = "At start", StartDate = new DateTime(2026, 1, 1), IsToPerformAutomatedTransfer = true };
            // Unlike the folder watcher's fixed prefix, this Guid starts with
            // Constants.ProductShortName.
            Assert.Matches("^" + Constants.ProductShortName + "_[0-9a-f-]{36}$", schedule.Guid);
            Assert.Equal("First Spirit", schedule.ProductLongName);
            Assert.Equal(ScheduleType.OnLaunch, schedule.ScheduleType);

            var clone = (ApplicationStartupSchedule)schedule.Clone();

            Assert.NotEqual(schedule.Guid, clone.Guid);
            Assert.True(schedule.AreCriticalSettingsEqual(clone));
            // The name alone is enough to make the startup schedules unequal.
            clone.Name = "Other";
            Assert.False(schedule.AreCriticalSettingsEqual(clone));
            Assert.False(schedule.AreCriticalSettingsEqual(new FolderWatcherSchedule()));
        }

        [Fact]
        public void SchedulesExpireOnlyWhenTheirExpireDateIsEnabled()
        {
            // The dates are one day on either side of now, so the checks do not depend on the
            // exact moment the test runs.
            var past = DateTime.Now.AddDays(-1);
            var future = DateTime.Now.AddDays(1);
            // Without EnableExpireDate, a past date does not make the schedule expire.
            Assert.False(new FolderWatcherSchedule { ExpireDate = past }.IsExpired);
            Assert.True(new FolderWatcherSchedule { ExpireDate = past, EnableExpireDate = true }.IsExpired);
            Assert.False(new FolderWatcherSchedule { ExpireDate = future, EnableExpireDate = true }.IsExpired);
            Assert.False(new ApplicationStartupSchedule { ExpireDate = past }.IsExpired);
            Assert.True(new ApplicationStartupSchedule { ExpireDate = past, EnableExpireDate = true }.IsExpired);
            Assert.False(new ApplicationStartupSchedule { ExpireDate = future, EnableExpireDate = true }.IsExpired);
        }
    }
}
