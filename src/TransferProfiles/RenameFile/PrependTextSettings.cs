/*
 * Holds the text to put before a file name and gives it defaults, cloning, value equality, hashing
 * and serialization under the single key "PrependText".
 */
using System;
using System.Runtime.Serialization;

namespace TransferProfiles.RenameFile
{
    [Serializable]
    public class PrependTextSettings : IPrependTextSettings
    {
        public PrependTextSettings()
        {
            SetDefaults();
        }

        /// <summary>
        /// Used when deserializing; reads back the key GetObjectData writes, after the default has
        /// been set.
        /// </summary>
        private PrependTextSettings(SerializationInfo info, StreamingContext context)
        {
            SetDefaults();

            if (info == null)
                throw new ArgumentNullException("info");
            PrependText = info.GetString("PrependText");
        }

        #region IPrependTextSettings Members

        public string PrependText { get; set; }

        public void SetDefaults()
        {
            // Empty, not null, so Equals and GetHashCode can call members on PrependText for a new
            // instance.
            PrependText = string.Empty;
        }

        public object Clone()
        {
            return new PrependTextSettings
                   {
                       PrependText = PrependText,
                   };
        }

        public bool Equals(SettingsContract.ISettings other)
        {
            // A settings object of another kind turns into null through the as cast and compares
            // unequal.
            return Equals(other as IPrependTextSettings);
        }

        private bool Equals(IPrependTextSettings other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Ordinal, case-sensitive text match.
            return PrependText.Equals(other.PrependText);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            info.AddValue("PrependText", PrependText);
        }

        public override int GetHashCode()
        {
            return PrependText.GetHashCode();
        }

        #endregion
    }
}
