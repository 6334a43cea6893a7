/*
 * Holds the deletion settings: one flag for empty folders plus four sub-settings objects for the
 * modification date, file size, file name and file type criteria. Both constructors run
 * SetDefaults first, so each slot starts with a fresh default object. Clone, Equals, GetHashCode
 * and serialization each work by handing off to the four sub-settings objects, alongside the flag.
 */
using System;
using System.Runtime.Serialization;
using SettingsContract;

namespace TransferProfiles.DeleteOptions
{
    [Serializable]
    public class DeleteOptionSettings : IDeleteOptionSettings
    {
        #region Private Fields

        private bool isToDeleteEmptyFolders;

        private IModificationDateDeleteOptionSettings modificationDateSettings;

        private IFileSizeDeleteOptionSettings fileSizeSettings;

        private IFileNameDeleteOptionSettings fileNameSettings;

        private IFileTypeDeleteOptionSettings fileTypeSettings;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Rebuilds an instance from the values GetObjectData stores. It is private, so other code
        /// creates instances through the parameterless constructor.
        /// </summary>
        private DeleteOptionSettings(SerializationInfo serializationInfo, StreamingContext context)
        {
            SetDefaults();

            if (serializationInfo == null)
            {
                throw new ArgumentNullException("info");
            }

            // Each key must match the name GetObjectData writes. A key missing from saved data
            // makes GetValue throw rather than keep the default set above.
            IsToDeleteEmptyFolders = (bool)serializationInfo.GetValue("IsToDeleteEmptyFolders", typeof(bool));
            ModificationDateSettings = (IModificationDateDeleteOptionSettings)serializationInfo.GetValue("ModificationDateSettings", typeof(IModificationDateDeleteOptionSettings));
            FileSizeSettings = (IFileSizeDeleteOptionSettings)serializationInfo.GetValue("FileSizeSettings", typeof(IFileSizeDeleteOptionSettings));
            FileNameSettings = (IFileNameDeleteOptionSettings)serializationInfo.GetValue("FileNameSettings", typeof(IFileNameDeleteOptionSettings));
            FileTypeSettings = (IFileTypeDeleteOptionSettings)serializationInfo.GetValue("FileTypeSettings", typeof(IFileTypeDeleteOptionSettings));
        }

        public DeleteOptionSettings()
        {
            SetDefaults();
        }

        #endregion Public Constructors

        #region Public Properties

        public bool IsToDeleteEmptyFolders
        {
            get
            {
                return isToDeleteEmptyFolders;
            }

            set
            {
                isToDeleteEmptyFolders = value;
            }
        }

        /// <summary>
        /// This setter and the other sub-settings setters accept null. A null slot makes Clone,
        /// Equals and GetHashCode throw, because they call each sub-settings object directly.
        /// </summary>
        public IModificationDateDeleteOptionSettings ModificationDateSettings
        {
            get
            {
                return modificationDateSettings;
            }

            set
            {
                modificationDateSettings = value;
            }
        }

        public IFileSizeDeleteOptionSettings FileSizeSettings
        {
            get
            {
                return fileSizeSettings;
            }

            set
            {
                fileSizeSettings = value;
            }
        }

        public IFileNameDeleteOptionSettings FileNameSettings
        {
            get
            {
                return fileNameSettings;
            }

            set
            {
                fileNameSettings = value;
            }
        }

        public IFileTypeDeleteOptionSettings FileTypeSettings
        {
            get
            {
                return fileTypeSettings;
            }

            set
            {
                fileTypeSettings = value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Assigns new default objects rather than resetting the existing ones, so any references a
        /// caller already holds to the old sub-settings are left unchanged.
        /// </summary>
        public void SetDefaults()
        {
            IsToDeleteEmptyFolders = false;
            ModificationDateSettings = new ModificationDateDeleteOptionSettings();
            FileSizeSettings = new FileSizeDeleteOptionSettings();
            FileNameSettings = new FileNameDeleteOptionSettings();
            FileTypeSettings = new FileTypeDeleteOptionSettings();
        }

        /// <summary>
        /// Clones each sub-settings object instead of copying its reference, so the copy does not
        /// share them with this instance.
        /// </summary>
        public object Clone()
        {
            return new DeleteOptionSettings
                   {
                       IsToDeleteEmptyFolders = IsToDeleteEmptyFolders,
                       ModificationDateSettings = (IModificationDateDeleteOptionSettings)ModificationDateSettings.Clone(),
                       FileSizeSettings = (IFileSizeDeleteOptionSettings)FileSizeSettings.Clone(),
                       FileNameSettings = (IFileNameDeleteOptionSettings)FileNameSettings.Clone(),
                       FileTypeSettings = (IFileTypeDeleteOptionSettings)FileTypeSettings.Clone()
                   };
        }

        /// <summary>
        /// The as-cast gives null for any ISettings that is not IDeleteOptionSettings. The private
        /// overload returns false for null, so both of those cases compare unequal.
        /// </summary>
        public bool Equals(ISettings other)
        {
            return Equals(other as IDeleteOptionSettings);
        }

        private bool Equals(IDeleteOptionSettings other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Equal only when the flag matches and each sub-settings object reports equality
            // through its own Equals.
            return IsToDeleteEmptyFolders == other.IsToDeleteEmptyFolders && ModificationDateSettings.Equals(other.ModificationDateSettings) && FileSizeSettings.Equals(other.FileSizeSettings) && FileNameSettings.Equals(other.FileNameSettings) && FileTypeSettings.Equals(other.FileTypeSettings);
        }

        /// <summary>
        /// Writes the sub-settings as nested objects under the keys the private constructor reads.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("IsToDeleteEmptyFolders", IsToDeleteEmptyFolders);
            info.AddValue("ModificationDateSettings", ModificationDateSettings);
            info.AddValue("FileSizeSettings", FileSizeSettings);
            info.AddValue("FileNameSettings", FileNameSettings);
            info.AddValue("FileTypeSettings", FileTypeSettings);
        }

        /// <summary>
        /// Hashes the same five values that Equals compares. The unchecked block lets the multiply
        /// by 397 wrap on overflow instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // false hashes to 0 and true to 1. With the flag on, the next step begins from 1 *
                // 397 = 397 before the XOR.
                var hashCode = IsToDeleteEmptyFolders.GetHashCode();
                hashCode = (hashCode * 397) ^ ModificationDateSettings.GetHashCode();
                hashCode = (hashCode * 397) ^ FileSizeSettings.GetHashCode();
                hashCode = (hashCode * 397) ^ FileNameSettings.GetHashCode();
                hashCode = (hashCode * 397) ^ FileTypeSettings.GetHashCode();
                return hashCode;
            }
        }

        #endregion Public Methods
    }
}
