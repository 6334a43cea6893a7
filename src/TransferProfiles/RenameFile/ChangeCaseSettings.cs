/*
 * Holds how to change the case of a file name: the case mode, a piece of text the change is
 * limited to, and whether matching that text is case sensitive. The serialization constructor,
 * Clone, Equals, GetObjectData and GetHashCode each handle all three values. A new property has to
 * be added to every one of them so that it is serialized, copied and compared.
 */
using System;
using System.Runtime.Serialization;

namespace TransferProfiles.RenameFile
{
    [Serializable]
    public class ChangeCaseSettings : IChangeCaseSettings
    {
        public ChangeCaseSettings()
        {
            SetDefaults();
        }

        /// <summary>
        /// Restores the three values from the keys GetObjectData writes, replacing the defaults set
        /// just before.
        /// </summary>
        private ChangeCaseSettings(SerializationInfo info, StreamingContext context)
        {
            SetDefaults();

            if (info == null)
                throw new ArgumentNullException("info");
            ChangeCaseMode = (ChangeCaseMode) info.GetValue("ChangeCaseMode", typeof (ChangeCaseMode));
            ChangeOnlyText = info.GetString("ChangeOnlyText");
            IsCaseSensitive = info.GetBoolean("IsCaseSensitive");
        }

        #region IChangeCaseSettings Members

        public ChangeCaseMode ChangeCaseMode { get; set; }
        public string ChangeOnlyText { get; set; }
        public bool IsCaseSensitive { get; set; }

        public void SetDefaults()
        {
            ChangeCaseMode = ChangeCaseMode.UpperCase;
            // Empty rather than null, since Equals and GetHashCode call members on ChangeOnlyText.
            ChangeOnlyText = string.Empty;
            IsCaseSensitive = false;
        }

        public object Clone()
        {
            return new ChangeCaseSettings
                   {
                       ChangeCaseMode = ChangeCaseMode,
                       ChangeOnlyText = ChangeOnlyText,
                       IsCaseSensitive = IsCaseSensitive,
                   };
        }

        public bool Equals(SettingsContract.ISettings other)
        {
            return Equals(other as IChangeCaseSettings);
        }

        private bool Equals(IChangeCaseSettings other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // ChangeOnlyText is compared ordinally and case-sensitively whatever the
            // IsCaseSensitive flag says; the flag itself is only compared as a value.
            return ChangeCaseMode == other.ChangeCaseMode
                   && ChangeOnlyText.Equals(other.ChangeOnlyText)
                   && IsCaseSensitive == other.IsCaseSensitive;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            info.AddValue("ChangeCaseMode", ChangeCaseMode);
            info.AddValue("ChangeOnlyText", ChangeOnlyText);
            info.AddValue("IsCaseSensitive", IsCaseSensitive);
        }

        public override int GetHashCode()
        {
            int hashCode = ChangeCaseMode.GetHashCode();
            hashCode = (hashCode*397) ^ ChangeOnlyText.GetHashCode();
            // Folds the three hashes in order: with hashes 1, 2 and 1 the steps give 1*397 ^ 2 =
            // 399, then 399*397 ^ 1 = 158402.
            hashCode = (hashCode*397) ^ IsCaseSensitive.GetHashCode();
            return hashCode;
        }

        #endregion
    }
}
