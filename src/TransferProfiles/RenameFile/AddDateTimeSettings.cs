/*
 * Holds the two choices for adding a date or time to a file name: where it goes and which format
 * it uses. The class can copy itself, compare itself and write itself to or rebuild itself from a
 * SerializationInfo. GetObjectData and the private constructor use the same two keys, so renaming
 * a key in one means renaming it in the other.
 */
using System;
using System.Runtime.Serialization;

namespace TransferProfiles.RenameFile
{
    [Serializable]
    public class AddDateTimeSettings : IAddDateTimeSettings
    {
        public AddDateTimeSettings()
        {
            SetDefaults();
        }

        /// <summary>
        /// Rebuilds an instance from the values GetObjectData stored; defaults are applied first
        /// and then replaced by each stored value.
        /// </summary>
        private AddDateTimeSettings(SerializationInfo info, StreamingContext context)
        {
            SetDefaults();

            if (info == null)
                throw new ArgumentNullException("info");
            AddDateTimeMode = (AddTextMode) info.GetValue("AddDateTimeMode", typeof (AddTextMode));
            AddDateTimeFormat = (AddDateTimeFormat) info.GetValue("AddDateTimeFormat", typeof (AddDateTimeFormat));
        }

        #region IAddDateTimeSettings Members

        public AddTextMode AddDateTimeMode { get; set; }
        public AddDateTimeFormat AddDateTimeFormat { get; set; }

        public void SetDefaults()
        {
            AddDateTimeMode = AddTextMode.Beginning;
            AddDateTimeFormat = AddDateTimeFormat.Date;
        }

        public object Clone()
        {
            return new AddDateTimeSettings
                   {
                       AddDateTimeMode = AddDateTimeMode,
                       AddDateTimeFormat = AddDateTimeFormat,
                   };
        }

        public bool Equals(SettingsContract.ISettings other)
        {
            // Any ISettings that is not an IAddDateTimeSettings becomes null through the as cast
            // and so compares unequal.
            return Equals(other as IAddDateTimeSettings);
        }

        private bool Equals(IAddDateTimeSettings other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Compares through the interface properties, so another implementation holding the
            // same two values also counts as equal.
            return AddDateTimeMode == other.AddDateTimeMode && AddDateTimeFormat == other.AddDateTimeFormat;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            info.AddValue("AddDateTimeMode", AddDateTimeMode);
            info.AddValue("AddDateTimeFormat", AddDateTimeFormat);
        }

        public override int GetHashCode()
        {
            int hashCode = AddDateTimeMode.GetHashCode();
            // Mixes the two hashes by multiplying by 397 and XOR-ing: if the mode hashed to 1 and
            // the format to 2, the result is 397 ^ 2 = 399.
            hashCode = (hashCode*397) ^ AddDateTimeFormat.GetHashCode();
            return hashCode;
        }

        #endregion
    }
}
