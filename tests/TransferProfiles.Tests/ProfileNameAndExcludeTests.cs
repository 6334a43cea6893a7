/*
 * Checks the default profile name built from a transfer's two sides. It also checks how the
 * exclude filter's per-side lists and home folders are reset when a side's working folder moves.
 */
using System;
using FtpTransferCore.ClientSettings;
using FtpTransferCore.FtpComponentContract;
using Xunit;
using static TransferProfiles.Tests.TestData;

namespace TransferProfiles.Tests
{
    public class ProfileNameAndExcludeTests
    {
        /// <summary>
        /// The name is "&lt;source&gt; to &lt;destination&gt;"; in these cases a remote PC, mobile
        /// or FTP side adds its client name in parentheses, while the local PC side does not.
        /// </summary>
        [Theory]
        [InlineData("Pc", "Mobile", "Local PC to Mobile (Phone-1)")]
        [InlineData("RemotePc", "Pc", "Remote PC (Office) to Local PC")]
        [InlineData("Pc", "Ftp", "Local PC to FTP (Backup)")]
        public void DefaultProfileNameNamesBothEndpoints(string source, string destination, string expected)
        {
            Assert.Equal(expected, ProfileNameCreator.CreateDefaultProfileName(Client(source), Client(destination)));
        }

        [Fact]
        public void DefaultFtpNameIsTheProtocolWhenTheServerHasNoName()
        {
            var ftp = new FtpClientSettings { FtpConnectionSettings = new FtpConnectionSettings { Protocol = FtpProtocol.Sftp } };

            // With no server name, the FTP side is named by its protocol, here SFTP; a null side
            // on either end throws ArgumentNullException.
            Assert.Equal("SFTP to Local PC", ProfileNameCreator.CreateDefaultProfileName(ftp, Client("Pc")));
            Assert.Throws<ArgumentNullException>(() => ProfileNameCreator.CreateDefaultProfileName(null, ftp));
            Assert.Throws<ArgumentNullException>(() => ProfileNameCreator.CreateDefaultProfileName(ftp, null));
        }

        /// <summary>
        /// Home folders start equal to each side's working folder, so the resetter sees nothing
        /// changed until a working folder is edited.
        /// </summary>
        private static AutomatedTransferProfile ProfileWithExclusions()
        {
            var profile = NewProfile();
            var filter = profile.FilterCollection.ExcludeFilesAndFoldersFilterSettings;
            filter.LeftHomeDir = profile.LeftFileManagerSettings.CurrentWorkingDirectory;
            filter.RightHomeDir = profile.RightFileManagerSettings.CurrentWorkingDirectory;
            filter.ExcludedFilesAndFoldersOnLeft.Add("cache");
            filter.ExcludedFilesAndFoldersOnRight.Add("old");
            filter.IsToExcludeAllLeftSubfolders = filter.IsToExcludeAllRightSubfolders = true;
            return profile;
        }

        [Fact]
        public void ExclusionsOfASideAreClearedOnlyWhenItsRootFolderChanged()
        {
            var profile = ProfileWithExclusions();
            var filter = profile.FilterCollection.ExcludeFilesAndFoldersFilterSettings;

            // The working folders still match the home folders, so both lists keep their entry.
            ExcludeSettingsResetter.ResetLeftExcludeSettings(profile);
            ExcludeSettingsResetter.ResetRightExcludeSettings(profile);
            Assert.Single(filter.ExcludedFilesAndFoldersOnLeft);
            Assert.Single(filter.ExcludedFilesAndFoldersOnRight);

            ((ClientSettingsBase)profile.LeftFileManagerSettings).CurrentWorkingDirectory = "/home/user/other";
            // Only the left side moved, so its list and exclude-all flag are cleared and its home
            // folder follows the new folder, while the right side keeps everything.
            ExcludeSettingsResetter.ResetLeftExcludeSettings(profile);
            ExcludeSettingsResetter.ResetRightExcludeSettings(profile);

            Assert.Empty(filter.ExcludedFilesAndFoldersOnLeft);
            Assert.False(filter.IsToExcludeAllLeftSubfolders);
            Assert.Equal("/home/user/other", filter.LeftHomeDir);
            Assert.Single(filter.ExcludedFilesAndFoldersOnRight);
            Assert.True(filter.IsToExcludeAllRightSubfolders);

            ((ClientSettingsBase)profile.RightFileManagerSettings).CurrentWorkingDirectory = "/outbox";
            ExcludeSettingsResetter.ResetRightExcludeSettings(profile);

            Assert.Empty(filter.ExcludedFilesAndFoldersOnRight);
            Assert.False(filter.IsToExcludeAllRightSubfolders);
            Assert.Equal("/outbox", filter.RightHomeDir);
        }

        [Fact]
        public void ResetHomeDirsFillsOnlyEmptyHomeFolders()
        {
            var profile = NewProfile();
            var filter = profile.FilterCollection.ExcludeFilesAndFoldersFilterSettings;
            filter.RightHomeDir = "/kept";

            // The left home folder, not set here, is filled from the left working folder; the
            // right one already holds a value and is kept.
            ExcludeSettingsResetter.ResetHomeDirs(profile);

            Assert.Equal("/home/user/outbox", filter.LeftHomeDir);
            Assert.Equal("/kept", filter.RightHomeDir);
        }
    }
}
