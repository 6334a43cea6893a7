/*
 * Holds which text to strip from a file name and whether matching it is case sensitive. It adds
 * defaults, cloning, value equality, hashing and serialization under two keys. The private
 * constructor must read the same keys that GetObjectData writes.
 */
using System;
using System.Runtime.Serialization;

namespace TransferProfiles.RenameFile
{
    [Serializable]
    public class RemoveTextSettings : IRemoveTextSettings
    {
        public RemoveTextSettings()
        {
            SetDefaults();
        }

        /// <summary>
        /// Restores both values, each replacing the default that was set first.
        /// </summary>
        private RemoveTextSettings(SerializationInfo info, StreamingContext context)
        {
            SetDefaults();

            if (info == null)
                throw new ArgumentNullException("info");
            TextToRemove = info.GetString("TextToRemove");
            IsCaseSensitive = info.GetBoolean("IsCaseSensitive");
        }

        #region IRemoveTextSettings Members

        public string TextToRemove { get; set; }
        public bool IsCaseSensitive { get; set; }

        public void SetDefaults()
        {
            // Empty rather than null because Equals and GetHashCode call members on TextToRemove.
            TextToRemove = string.Empty;
            IsCaseSensitive = false;
        }

        public object Clone()
        {
            return new RemoveTextSettings
                   {
                       TextToRemove = TextToRemove,
                       IsCaseSensitive = IsCaseSensitive,
                   };
        }

        public bool Equals(SettingsContract.ISettings other)
        {
            return Equals(other as IRemoveTextSettings);
        }

        private bool Equals(IRemoveTextSettings other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // The text is compared ordinally whatever IsCaseSensitive says; the flag itself is
            // just compared as a value.
            return TextToRemove.Equals(other.TextToRemove)
                   && IsCaseSensitive == other.IsCaseSensitive;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            info.AddValue("TextToRemove", TextToRemove);
            info.AddValue("IsCaseSensitive", IsCaseSensitive);
        }

        public override int GetHashCode()
        {
            int hashCode = TextToRemove.GetHashCode();
            // A true flag hashes to 1 and false to 0, so a text hashing to 5 gives 5*397 ^ 1 =
            // 1984 when true and 1985 when false.
            hashCode = (hashCode*397) ^ IsCaseSensitive.GetHashCode();
            return hashCode;
        }

        #endregion
    }
}
