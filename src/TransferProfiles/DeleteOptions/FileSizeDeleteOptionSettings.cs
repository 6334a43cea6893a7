/*
 * Holds the file-size criterion for deletion: an enabled flag, a comparison mode and two limits,
 * each an integer paired with its own unit. The defaults describe a range from 1 Mb to 2 Mb with
 * the criterion off. Every member treats the six values as independent plain fields. No method
 * here converts units or checks that the lower limit is below the upper one.
 */
using System;
using System.Runtime.Serialization;
using SettingsContract;
using TransferProfiles.TransferFilters;

namespace TransferProfiles.DeleteOptions
{
    [Serializable]
    public class FileSizeDeleteOptionSettings : IFileSizeDeleteOptionSettings
    {
        #region Private Fields

        private bool isEnabled;

        private FileSizeComparisonMode comparisonMode;

        /// <summary>
        /// Stored as a count in lowerLimitUnit, not converted to bytes.
        /// </summary>
        private int lowerLimit;

        private FileSizeUnit lowerLimitUnit;

        private int upperLimit;

        private FileSizeUnit upperLimitUnit;

        #endregion Private Fields

        #region Private Constructors

        /// <summary>
        /// Reads the six keys GetObjectData writes and casts the enum values back from the stored
        /// objects. A missing key makes GetValue throw.
        /// </summary>
        private FileSizeDeleteOptionSettings(SerializationInfo serializationInfo, StreamingContext context)
        {
            SetDefaults();

            if (serializationInfo == null)
            {
                throw new ArgumentNullException("info");
            }

            IsEnabled = (bool)serializationInfo.GetValue("IsEnabled", typeof(bool));
            ComparisonMode = (FileSizeComparisonMode)serializationInfo.GetValue("ComparisonMode", typeof(FileSizeComparisonMode));
            LowerLimit = (int)serializationInfo.GetValue("LowerLimit", typeof(int));
            LowerLimitUnit = (FileSizeUnit)serializationInfo.GetValue("LowerLimitUnit", typeof(FileSizeUnit));
            UpperLimit = (int)serializationInfo.GetValue("UpperLimit", typeof(int));
            UpperLimitUnit = (FileSizeUnit)serializationInfo.GetValue("UpperLimitUnit", typeof(FileSizeUnit));
        }

        #endregion Private Constructors

        #region Public Properties

        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }

            set
            {
                isEnabled = value;
            }
        }

        public FileSizeComparisonMode ComparisonMode
        {
            get
            {
                return comparisonMode;
            }

            set
            {
                comparisonMode = value;
            }
        }

        public int LowerLimit
        {
            get
            {
                return lowerLimit;
            }

            set
            {
                lowerLimit = value;
            }
        }

        public FileSizeUnit LowerLimitUnit
        {
            get
            {
                return lowerLimitUnit;
            }

            set
            {
                lowerLimitUnit = value;
            }
        }

        /// <summary>
        /// Nothing keeps this at or above LowerLimit; any int, including a negative one, is stored
        /// as given.
        /// </summary>
        public int UpperLimit
        {
            get
            {
                return upperLimit;
            }

            set
            {
                upperLimit = value;
            }
        }

        public FileSizeUnit UpperLimitUnit
        {
            get
            {
                return upperLimitUnit;
            }

            set
            {
                upperLimitUnit = value;
            }
        }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// Creates an instance with the defaults, which Clone then overwrites field by field.
        /// </summary>
        public FileSizeDeleteOptionSettings()
        {
            SetDefaults();
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Each call replaces all six values, so a previously configured range is lost.
        /// </summary>
        public void SetDefaults()
        {
            IsEnabled = false;
            ComparisonMode = FileSizeComparisonMode.Between;
            LowerLimit = 1;
            LowerLimitUnit = FileSizeUnit.Mb;
            UpperLimit = 2;
            UpperLimitUnit = FileSizeUnit.Mb;
        }

        /// <summary>
        /// Every field is a value type, so this field-by-field copy is a full, independent copy.
        /// </summary>
        public object Clone()
        {
            return new FileSizeDeleteOptionSettings
                   {
                       IsEnabled = IsEnabled,
                       ComparisonMode = ComparisonMode,
                       LowerLimit = LowerLimit,
                       LowerLimitUnit = LowerLimitUnit,
                       UpperLimit = UpperLimit,
                       UpperLimitUnit = UpperLimitUnit
                   };
        }

        /// <summary>
        /// Settings that are not file-size settings, and null, compare unequal through the as-cast
        /// and the null check below.
        /// </summary>
        public bool Equals(ISettings other)
        {
            return Equals(other as IFileSizeDeleteOptionSettings);
        }

        private bool Equals(IFileSizeDeleteOptionSettings other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Numbers and units are compared as stored, with no conversion, so two settings that
            // describe the same byte size with different units are not equal.
            return IsEnabled == other.IsEnabled && ComparisonMode == other.ComparisonMode && LowerLimit == other.LowerLimit && LowerLimitUnit == other.LowerLimitUnit && UpperLimit == other.UpperLimit && UpperLimitUnit == other.UpperLimitUnit;
        }

        /// <summary>
        /// Enums are written as their enum type, under the keys the private constructor reads.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("IsEnabled", IsEnabled);
            info.AddValue("ComparisonMode", ComparisonMode);
            info.AddValue("LowerLimit", LowerLimit);
            info.AddValue("LowerLimitUnit", LowerLimitUnit);
            info.AddValue("UpperLimit", UpperLimit);
            info.AddValue("UpperLimitUnit", UpperLimitUnit);
        }

        /// <summary>
        /// Hashes the six values that Equals compares, chained by multiply-by-397 and XOR. The
        /// unchecked block lets overflow wrap.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = IsEnabled.GetHashCode();
                hashCode = (hashCode * 397) ^ ComparisonMode.GetHashCode();
                // An int hashes to itself, so the default LowerLimit of 1 contributes 1 here,
                // XORed with the running total times 397.
                hashCode = (hashCode * 397) ^ LowerLimit.GetHashCode();
                hashCode = (hashCode * 397) ^ LowerLimitUnit.GetHashCode();
                hashCode = (hashCode * 397) ^ UpperLimit.GetHashCode();
                hashCode = (hashCode * 397) ^ UpperLimitUnit.GetHashCode();
                return hashCode;
            }
        }

        #endregion Public Methods
    }
}
