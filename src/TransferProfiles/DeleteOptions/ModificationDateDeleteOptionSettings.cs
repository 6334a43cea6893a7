/*
 * Holds the settings for deleting files by modification date: an enable flag, a DurationRange
 * choice, a day count and an IntervalType. The default constructor and the serialization
 * constructor both start from SetDefaults. The serialization constructor then replaces every value
 * with the one GetObjectData stored under the matching key. Clone copies all four values, and
 * Equals and GetHashCode both use exactly these four, so equal objects get equal hashes.
 */
using System;
using System.Runtime.Serialization;
using SettingsContract;
using TransferProfiles.TransferFilters;

namespace TransferProfiles.DeleteOptions
{
    [Serializable]
    public class ModificationDateDeleteOptionSettings : IModificationDateDeleteOptionSettings
    {
        #region Fields
        private bool isEnabled;
        private DurationRange durationRange;
        private int numberOfDays;
        private IntervalType intervalType;
        #endregion Fields

        #region Contructor

        /// <summary>
        /// Rebuilds an instance from data written by GetObjectData. The four keys must match those
        /// written there, and a missing key makes GetValue throw rather than keep the default.
        /// </summary>
        private ModificationDateDeleteOptionSettings(
            SerializationInfo serializationInfo,
            StreamingContext context)
        {
            SetDefaults();

            if (serializationInfo == null)
            {
                throw new ArgumentNullException("info");
            }

            this.IsEnabled = (bool)serializationInfo.GetValue("IsEnabled", typeof(bool));
            this.DurationRange =
                (DurationRange)serializationInfo.GetValue("DurationRange", typeof(DurationRange));
            this.NumberOfDays = (int)serializationInfo.GetValue("NumberOfDays", typeof(int));
            this.IntervalType =
                (IntervalType)serializationInfo.GetValue("IntervalType", typeof(IntervalType));
        }
        #endregion Contructor

        #region Constructor

        public ModificationDateDeleteOptionSettings()
        {
            SetDefaults();
        }

        #endregion Constructor

        #region IModificationDateDeleteOptionSettings Implementation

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

        public DurationRange DurationRange
        {
            get
            {
                return this.durationRange;
            }

            set
            {
                this.durationRange = value;
            }
        }

        /// <summary>
        /// No range check is applied, so any int, including zero or a negative count, is stored as
        /// given.
        /// </summary>
        public int NumberOfDays
        {
            get
            {
                return this.numberOfDays;
            }

            set
            {
                this.numberOfDays = value;
            }
        }

        public IntervalType IntervalType
        {
            get
            {
                return this.intervalType;
            }

            set
            {
                this.intervalType = value;
            }
        }

        /// <summary>
        /// A new instance starts as a disabled option set to Today, with a one-day count and Days
        /// as the unit.
        /// </summary>
        public void SetDefaults()
        {
            this.IsEnabled = false;
            this.DurationRange = DurationRange.Today;
            this.NumberOfDays = 1;
            this.IntervalType = IntervalType.Days;
        }

        #endregion IModificationDateDeleteOptionSettings Implementation

        #region ICloneable Implementation

        public object Clone()
        {
            // Builds a new instance through the default constructor, then copies all four values
            // over its defaults.
            return new ModificationDateDeleteOptionSettings
            {
                IsEnabled = this.IsEnabled,
                DurationRange = this.DurationRange,
                NumberOfDays = this.NumberOfDays,
                IntervalType = this.IntervalType
            };
        }

        #endregion ICloneable Implementation

        #region Equality Members

        public bool Equals(ISettings other)
        {
            // The cast targets the interface, not the class, so any
            // IModificationDateDeleteOptionSettings with the same four values compares equal. Any
            // other type, or null, becomes null and yields false.
            return this.Equals(other as IModificationDateDeleteOptionSettings);
        }

        private bool Equals(IModificationDateDeleteOptionSettings other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Every value must match. For example, two enabled options that differ only in
            // NumberOfDays (7 vs 30) are unequal.
            return this.IsEnabled == other.IsEnabled &&
                this.DurationRange == other.DurationRange &&
                this.NumberOfDays == other.NumberOfDays &&
                this.IntervalType == other.IntervalType;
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
            info.AddValue("DurationRange", this.DurationRange);
            info.AddValue("NumberOfDays", this.NumberOfDays);
            info.AddValue("IntervalType", this.IntervalType);
        }
        #endregion ISerializable Implementation

        #region GetHashCode Override

        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-397 steps wrap on overflow instead of throwing in a
            // checked build. Since false hashes to 0, a disabled option's first step reduces to
            // the DurationRange hash alone.
            unchecked
            {
                var result = this.IsEnabled.GetHashCode();
                result = (result * 397) ^ this.DurationRange.GetHashCode();
                result = (result * 397) ^ this.NumberOfDays.GetHashCode();
                result = (result * 397) ^ this.IntervalType.GetHashCode();
                return result;
            }
        }

        #endregion GetHashCode Override
    }
}
