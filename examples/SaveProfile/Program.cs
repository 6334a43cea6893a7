/*
 * Builds a PC-to-FTP automated transfer profile with one folder-watcher schedule, one
 * after-transfer program to run and one append-text rename rule. It prints the profile, saves it
 * with BinaryFormatter to the file named by the only argument, loads it back and prints it again.
 * Print reads the first item of each list and casts it to the type Main added, so the two must
 * change together. The last line reports whether the loaded profile compares equal to the one in
 * memory.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using FtpTransferCore.ClientSettings;
using FtpTransferCore.FtpComponentContract;
using TransferProfiles;
using TransferProfiles.BeforeAfterTransferActions;
using TransferProfiles.RenameFile;
using TransferProfiles.Schedules;
using TransferProfiles.TransferFilters;

// Builds an automated transfer profile as a caller does, saves it to the file that the first argument names and loads it back.
public static class Program
{
    public static int Main(string[] args)
    {
        // Exit code 2 marks a wrong argument count; 0 marks a completed save and load.
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: SaveProfile <file>");
            return 2;
        }

        var local = new LocalClientSettings { CurrentWorkingDirectory = "/home/user/outbox" };
        var ftp = new FtpClientSettings
        {
            ClientName = "Backup server",
            CurrentWorkingDirectory = "/inbox",
            FtpConnectionSettings = new FtpConnectionSettings { Protocol = FtpProtocol.Sftp }
        };

        // The default name is built from both sides, source first, so it names the local PC and
        // then the FTP server with its client name.
        var profile = new AutomatedTransferProfile(ProfileNameCreator.CreateDefaultProfileName(local, ftp), local, ftp)
        {
            FilterCollection = new FilterCollection(),
            AutomatedTransferSettings = new AutomatedTransferSettings()
        };
        profile.AddSchedule(new FolderWatcherSchedule { Name = "On new files", FolderToWatch = local.CurrentWorkingDirectory });
        profile.AddActionToPerform(new ActionToPerform(Phase.After, new RunProgramSettings { ProgramFullPath = "/usr/bin/notify.sh", Parameter = "--done" }));
        profile.RenameFileSettings.Add(new RenameFileSettings { RenameRule = RenameRule.AppendText, RenameRuleSettings = new AppendTextSettings { AppendText = "_sent" } });

        Print(profile);

        var formatter = new BinaryFormatter();
        // File.Create replaces an existing file, and the using block closes it before the same
        // path is opened again for reading.
        using (var stream = File.Create(args[0]))
        {
            formatter.Serialize(stream, profile);
        }

        AutomatedTransferProfile loaded;
        using (var stream = File.OpenRead(args[0]))
        {
            loaded = (AutomatedTransferProfile)formatter.Deserialize(stream);
        }

        Console.WriteLine("Saved to {0} and loaded back:", args[0]);
        Print(loaded);
        // For an automated profile this comparison covers filters, actions, rename rules and other
        // settings, not only the two sides.
        Console.WriteLine("Client settings equal to the original's: {0}", loaded.AreClientSettingsEqual(profile));
        return 0;
    }

    private static void Print(AutomatedTransferProfile profile)
    {
        Console.WriteLine("Profile: {0}", profile.Name);
        Console.WriteLine("Connection: {0}", profile.GetConnectionType());
        Console.WriteLine("Schedule: {0} watching {1}", profile.Schedules[0].Name, ((FolderWatcherSchedule)profile.Schedules[0]).FolderToWatch);
        Console.WriteLine("Action: {0}, {1}", profile.ActionsToPerform[0].GetActionPhase(), profile.ActionsToPerform[0].GetActionDetails());
        Console.WriteLine("Rename rule: {0} \"{1}\"", profile.RenameFileSettings[0].RenameRule, ((IAppendTextSettings)profile.RenameFileSettings[0].RenameRuleSettings).AppendText);
    }
}
