/*
 * Keeps a profile's exclude-files-and-folders filter tied to the root directories its exclusions
 * were recorded against. Each side's public reset compares that side's current working directory
 * with the filter's stored home directory. When they differ, it clears that side's exclusions,
 * turns off excluding all its subfolders and stores the new directory as home. ResetHomeDirs only
 * fills in home directories that are null or empty and leaves exclusions alone.
 */
using TransferProfiles.TransferFilters;

namespace TransferProfiles
{
    public static class ExcludeSettingsResetter
    {
        public static void ResetLeftExcludeSettings(IAutomatedTransferProfile tp)
        {
            var filterSettings = tp.FilterCollection.ExcludeFilesAndFoldersFilterSettings;

            if (LeftRootPathHasChanged(tp))
            {
                ResetFilterValuesRelatedToLeftPath(tp, filterSettings);
            }
        }

        private static bool LeftRootPathHasChanged(IAutomatedTransferProfile tp)
        {
            var leftRootPath = tp.LeftFileManagerSettings.CurrentWorkingDirectory;
            var filterSettings = tp.FilterCollection.ExcludeFilesAndFoldersFilterSettings;
            var filterHomeDirPath = filterSettings.LeftHomeDir;

            // string.Equals is ordinal and case-sensitive here, so C:\Data against C:\data counts
            // as a change and wipes the left exclusions. CurrentWorkingDirectory must be non-null
            // because Equals is called on it.
            return !leftRootPath.Equals(filterHomeDirPath);
        }

        private static void ResetFilterValuesRelatedToLeftPath(ITransferProfile tp, ExcludeFilesAndFoldersFilterSettings filterSettings)
        {
            filterSettings.ExcludedFilesAndFoldersOnLeft.Clear();
            filterSettings.IsToExcludeAllLeftSubfolders = false;
            // The stored home becomes the current directory, so an immediate second call finds no
            // change and keeps any new exclusions.
            filterSettings.LeftHomeDir = tp.LeftFileManagerSettings.CurrentWorkingDirectory;
        }

        public static void ResetRightExcludeSettings(IAutomatedTransferProfile tp)
        {
            var filterSettings = tp.FilterCollection.ExcludeFilesAndFoldersFilterSettings;

            if (RightRootPathHasChanged(tp))
            {
                ResetFilterValuesRelatedToRightPath(tp, filterSettings);
            }
        }

        private static bool RightRootPathHasChanged(IAutomatedTransferProfile tp)
        {
            var rightRootPath = tp.RightFileManagerSettings.CurrentWorkingDirectory;
            var filterSettings = tp.FilterCollection.ExcludeFilesAndFoldersFilterSettings;
            var filterHomeDirPath = filterSettings.RightHomeDir;

            // Same ordinal, case-sensitive test as on the left side, and the right working
            // directory must likewise be non-null.
            return !rightRootPath.Equals(filterHomeDirPath);
        }

        private static void ResetFilterValuesRelatedToRightPath(ITransferProfile tp, ExcludeFilesAndFoldersFilterSettings filterSettings)
        {
            filterSettings.ExcludedFilesAndFoldersOnRight.Clear();
            filterSettings.IsToExcludeAllRightSubfolders = false;
            filterSettings.RightHomeDir = tp.RightFileManagerSettings.CurrentWorkingDirectory;
        }

        public static void ResetHomeDirs(IAutomatedTransferProfile tp)
        {
            var filterSettings = tp.FilterCollection.ExcludeFilesAndFoldersFilterSettings;

            // Call order matters when a home dir is empty. Called first, this makes the home dir
            // equal the working directory, so a following reset keeps the exclusions. A reset run
            // first sees the empty value as a change and clears them.
            if (string.IsNullOrEmpty(filterSettings.LeftHomeDir))
            {
                filterSettings.LeftHomeDir = tp.LeftFileManagerSettings.CurrentWorkingDirectory;
            }

            if (string.IsNullOrEmpty(filterSettings.RightHomeDir))
            {
                filterSettings.RightHomeDir = tp.RightFileManagerSettings.CurrentWorkingDirectory;
            }
        }
    }
}
