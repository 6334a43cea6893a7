/*
 * Holds the options for trimming characters from a file name: a trim mode plus separate left and
 * right counts. Both constructors call SetDefaults first, giving mode Left with both counts at 1.
 * Serialization goes through GetObjectData and the private constructor, which share key names, so
 * a renamed key must be renamed in both. Equality and hashing use the mode and both counts.
 */
using System;
using System.Runtime.Serialization;
using SettingsContract;

namespace TransferProfiles.RenameFile
{
    [Serializable]
    public class TrimCharacterSettings : ITrimCharacterSettings
    {
        /// <summary>
        /// Invoked by the formatter; a missing key makes GetValue or GetInt32 throw
        /// SerializationException.
        /// </summary>
        private TrimCharacterSettings(SerializationInfo info, StreamingContext context)
        {
            SetDefaults();

            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The mode is stored as a boxed enum under "_TrimCharacterModeValue", so GetValue
            // needs the enum type and a cast back.
            TrimCharacterMode = (TrimCharacterMode) info.GetValue("_TrimCharacterModeValue", typeof (TrimCharacterMode));
            TrimCharacterLeftCount = info.GetInt32("_TrimCharacterLeftCount");
            TrimCharacterRightCount = info.GetInt32("_TrimCharacterRightCount");
        }

        public TrimCharacterSettings()
        {
            SetDefaults();
        }

        public TrimCharacterMode TrimCharacterMode { get; set; }

        /// <summary>
        /// No range check is made on either count; any int, including zero or negative, is stored
        /// as given.
        /// </summary>
        public int TrimCharacterLeftCount { get; set; }

        public int TrimCharacterRightCount { get; set; }

        /// <summary>
        /// Set the default values
        /// </summary>
        public void SetDefaults()
        {
            TrimCharacterMode = TrimCharacterMode.Left;
            TrimCharacterLeftCount = 1;
            TrimCharacterRightCount = 1;
        }

        public object Clone()
        {
            // Every member is a value type, so the clone shares nothing with the original.
            return new TrimCharacterSettings()
            {
                TrimCharacterMode = TrimCharacterMode,
                TrimCharacterLeftCount = TrimCharacterLeftCount,
                TrimCharacterRightCount = TrimCharacterRightCount
            };
        }

        public bool Equals(ISettings other)
        {
            return Equals(other as ITrimCharacterSettings);
        }

        private bool Equals(ITrimCharacterSettings other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // Both counts are compared whatever the mode, so two Left-mode settings with different
            // right counts are unequal.
            return TrimCharacterMode.Equals(other.TrimCharacterMode) &&
                   TrimCharacterLeftCount == other.TrimCharacterLeftCount &&
                   TrimCharacterRightCount == other.TrimCharacterRightCount;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("_TrimCharacterModeValue", TrimCharacterMode);
            info.AddValue("_TrimCharacterLeftCount", TrimCharacterLeftCount);
            info.AddValue("_TrimCharacterRightCount", TrimCharacterRightCount);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the three values with the 397 multiplier; for example, mode hash h with
                // counts 1 and 1 gives ((h*397)^1)*397^1, wrapping on overflow.
                var hashCode = TrimCharacterMode.GetHashCode();
                hashCode = (hashCode * 397) ^ TrimCharacterLeftCount.GetHashCode();
                hashCode = (hashCode * 397) ^ TrimCharacterRightCount.GetHashCode();
                return hashCode;
            }
        }
    }
}
