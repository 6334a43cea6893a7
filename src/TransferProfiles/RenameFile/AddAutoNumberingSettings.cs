/*
 * Keeps the auto-numbering options for renaming files: where the number goes and the value it
 * starts from. Both constructors run SetDefaults first, giving Beginning and a start of 1. The
 * private constructor is used for deserialization and then reads the two values that GetObjectData
 * wrote under the same keys. Clone, Equals and GetHashCode all cover exactly these two values.
 */
using System;
using System.Runtime.Serialization;
using SettingsContract;

namespace TransferProfiles.RenameFile
{
    [Serializable]
    public class AddAutoNumberingSettings : IAddAutoNumberingSettings
    {
        private AddTextMode m_AddAutoNumberingMode;
        private int m_AutoNumberingStartsWith;

        private AddAutoNumberingSettings(SerializationInfo info, StreamingContext context)
        {
            // Defaults are set before the null check and then overwritten by the stored values. A
            // key missing from the stored data makes the read throw, so the key names here must
            // match those in GetObjectData.
            SetDefaults();
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            AddAutoNumberingMode = (AddTextMode)info.GetValue("AddAutoNumberingMode", typeof(AddTextMode));
            AutoNumberingStartsWith = info.GetInt32("AutoNumberingStartsWith");
        }

        public AddAutoNumberingSettings()
        {
            SetDefaults();
        }

        public AddTextMode AddAutoNumberingMode { get { return m_AddAutoNumberingMode; } set { m_AddAutoNumberingMode = value; } }
        public int AutoNumberingStartsWith { get { return m_AutoNumberingStartsWith; } set { m_AutoNumberingStartsWith = value; } }

        public void SetDefaults()
        {
            AddAutoNumberingMode = AddTextMode.Beginning;
            AutoNumberingStartsWith = 1;
        }

        public object Clone()
        {
            return new AddAutoNumberingSettings
            {
                AddAutoNumberingMode = AddAutoNumberingMode,
                AutoNumberingStartsWith = AutoNumberingStartsWith
            };
        }

        public bool Equals(ISettings other)
        {
            // Settings that are null or not IAddAutoNumberingSettings become null through the
            // as-cast and compare unequal.
            return Equals(other as IAddAutoNumberingSettings);
        }

        private bool Equals(IAddAutoNumberingSettings other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return AddAutoNumberingMode == other.AddAutoNumberingMode
                && AutoNumberingStartsWith == other.AutoNumberingStartsWith;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("AddAutoNumberingMode", AddAutoNumberingMode);
            info.AddValue("AutoNumberingStartsWith", AutoNumberingStartsWith);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = AddAutoNumberingMode.GetHashCode();
                // Mixes both values with the 397 multiplier. For a mode hashing to m and a start
                // of 1, the result is (m * 397) ^ 1, wrapped on overflow because of unchecked.
                hashCode = (hashCode * 397) ^ AutoNumberingStartsWith.GetHashCode();
                return hashCode;
            }
        }
    }
}
