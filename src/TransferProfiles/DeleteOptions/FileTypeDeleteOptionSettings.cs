/*
 * Holds the switch and extension list for deleting files by type, with defaults, copying, equality
 * and field-by-field serialization. Both constructors start from SetDefaults. The private one then
 * overwrites each field from a SerializationInfo written by GetObjectData under the same key
 * names, so a key renamed in one place breaks reading stored data. Clone, Equals and GetHashCode
 * treat IsEnabled and the extension list as the whole state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using SettingsContract;

namespace TransferProfiles.DeleteOptions
{
    [Serializable]
    public class FileTypeDeleteOptionSettings : IFileTypeDeleteOptionSettings
    {
        #region Fields

        private bool isEnabled;
        private List<string> fileExtensionsToDelete;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Rebuilds an instance from GetObjectData's output. SerializationInfo.GetValue throws when
        /// a key is absent, so a missing key does not fall back to the defaults set just before.
        /// </summary>
        private FileTypeDeleteOptionSettings(
            SerializationInfo serializationInfo,
            StreamingContext context)
        {
            SetDefaults();

            if (serializationInfo == null)
            {
                throw new ArgumentNullException("info");
            }

            this.IsEnabled = (bool)serializationInfo.GetValue("IsEnabled", typeof(bool));
            this.FileExtensionsToDelete =
                (List<string>)serializationInfo.GetValue("FileExtensionsToDelete", typeof(List<string>));
        }

        #endregion Constructor

        #region Constructor

        public FileTypeDeleteOptionSettings()
        {
            this.SetDefaults();
        }

        #endregion Constructor

        #region IFileTypeDeleteOptionSettings Implementation

        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }

            set
            {
                this.isEnabled = value;
            }
        }

        public List<string> FileExtensionsToDelete
        {
            get
            {
                return this.fileExtensionsToDelete;
            }

            set
            {
                this.fileExtensionsToDelete = value;
            }
        }

        public void SetDefaults()
        {
            this.IsEnabled = false;
            // Each new instance starts with its own empty list, not one shared with another
            // instance.
            this.FileExtensionsToDelete = new List<string>();
        }

        #endregion IFileTypeDeleteOptionSettings Implementation

        #region ICloneable Implementation

        public object Clone()
        {
            // The list is copied into a new List, so adding or removing extensions on the clone
            // leaves this instance's list unchanged.
            return new FileTypeDeleteOptionSettings
            {
                IsEnabled = this.IsEnabled,
                FileExtensionsToDelete = new List<string>(this.FileExtensionsToDelete)
            };
        }

        #endregion ICloneable Implementation

        #region Equality Members

        public bool Equals(ISettings other)
        {
            // The cast targets the concrete class, so any other implementation of the interface
            // becomes null and compares unequal.
            return this.Equals(other as FileTypeDeleteOptionSettings);
        }

        private bool Equals(IFileTypeDeleteOptionSettings other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // SequenceEqual is order- and case-sensitive: jpg then png does not equal png then
            // jpg, and JPG does not equal jpg.
            return this.IsEnabled == other.IsEnabled &&
                this.FileExtensionsToDelete.SequenceEqual(other.FileExtensionsToDelete);
        }
        #endregion Equality Members

        #region ISerializable Implementation

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("IsEnabled", this.IsEnabled);
            info.AddValue("FileExtensionsToDelete", this.FileExtensionsToDelete);
        }
        #endregion ISerializable Implementation

        #region GetHashCode Override

        public override int GetHashCode()
        {
            // Only the list's count is hashed, not its contents, so lists that Equals accepts
            // always hash alike. For example, enabled (true hashes to 1) with two extensions gives
            // (1 * 397) ^ 2 = 399.
            unchecked
            {
                var result = this.IsEnabled.GetHashCode();
                result = (result * 397) ^ this.FileExtensionsToDelete.Count;
                return result;
            }
        }
        #endregion GetHashCode Override
    }
}
