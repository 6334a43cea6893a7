/*
 * Holds the text-replacement options (text to find, replacement text, case sensitivity) as a
 * settings object that can be cloned, compared and serialized. Both constructors call SetDefaults
 * first. The private constructor reads back exactly the keys that GetObjectData writes, so the two
 * must change together. Equals and GetHashCode cover the same three values, which keeps them
 * consistent for dictionary or set use.
 */
using System;
using System.Runtime.Serialization;
using SettingsContract;

namespace TransferProfiles.RenameFile
{
    [Serializable]
    public class ReplaceTextSettings : IReplaceTextSettings
    {
        /// <summary>
        /// Called by the formatter on deserialization; GetString and GetBoolean throw
        /// SerializationException if a key is absent.
        /// </summary>
        private ReplaceTextSettings(SerializationInfo info, StreamingContext context)
        {
            SetDefaults();

            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            ReplaceThisText = info.GetString("_ReplaceThisText");
            ReplaceTextWith = info.GetString("_ReplaceTextWith");
            IsCaseSensitive = info.GetBoolean("_IsCaseSensitive");
        }

        public ReplaceTextSettings()
        {
            SetDefaults();
        }

        public string ReplaceThisText { get; set; }

        public string ReplaceTextWith { get; set; }

        public bool IsCaseSensitive { get; set; }

        /// <summary>
        /// Set the default values
        /// </summary>
        public void SetDefaults()
        {
            ReplaceThisText = string.Empty;
            ReplaceTextWith = string.Empty;
            IsCaseSensitive = false;
        }

        public object Clone()
        {
            return new ReplaceTextSettings()
            {
                ReplaceThisText = ReplaceThisText,
                ReplaceTextWith = ReplaceTextWith,
                IsCaseSensitive = IsCaseSensitive
            };
        }

        public bool Equals(ISettings other)
        {
            // The as cast yields null for any other kind of settings, so comparing against a
            // different settings type returns false rather than throwing.
            return Equals(other as IReplaceTextSettings);
        }

        private bool Equals(IReplaceTextSettings other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // String Equals here is ordinal and case-sensitive, so "Abc" and "abc" count as
            // different settings even when IsCaseSensitive is false.
            return ReplaceThisText.Equals(other.ReplaceThisText) &&
                   ReplaceTextWith.Equals(other.ReplaceTextWith) &&
                   IsCaseSensitive.Equals(other.IsCaseSensitive);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("_ReplaceThisText", ReplaceThisText);
            info.AddValue("_ReplaceTextWith", ReplaceTextWith);
            info.AddValue("_IsCaseSensitive", IsCaseSensitive);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-xor wrap on overflow instead of throwing in checked
            // builds.
            unchecked
            {
                var hashCode = ReplaceThisText.GetHashCode();
                hashCode = (hashCode*397) ^ ReplaceTextWith.GetHashCode();
                hashCode = (hashCode*397) ^ IsCaseSensitive.GetHashCode();
                return hashCode;
            }
        }
    }
}
