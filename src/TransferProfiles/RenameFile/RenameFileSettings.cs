/*
 * Pairs the chosen rename rule with a separate settings object for that rule and handles both as
 * one unit. Clone, Equals and GetHashCode pass through to the nested object when it is present and
 * treat a null one as absent. Serialization stores the nested object whole under its own key.
 */
using System;
using System.Runtime.Serialization;

namespace TransferProfiles.RenameFile
{
    [Serializable]
    public class RenameFileSettings : IRenameFileSettings
    {
        public RenameFileSettings()
        {
            SetDefaults();
        }

        private RenameFileSettings(SerializationInfo info, StreamingContext context)
        {
            SetDefaults();

            if (info == null)
                throw new ArgumentNullException("info");
            RenameRule = (RenameRule) info.GetValue("RenameRule", typeof (RenameRule));
            // The formatter rebuilds the nested object as its own concrete type, and it is then
            // cast back to the interface.
            RenameRuleSettings = (IRenameRuleSettings) info.GetValue("RenameRuleSettings", typeof (IRenameRuleSettings));
        }

        #region IRenameFileSettings Members

        public RenameRule RenameRule { get; set; }
        public IRenameRuleSettings RenameRuleSettings { get; set; }

        /// <summary>
        /// Only the rule gets a default; RenameRuleSettings is left as it is, so a new instance
        /// starts with it null.
        /// </summary>
        public void SetDefaults()
        {
            RenameRule = RenameRule.ChangeCase;
        }

        public object Clone()
        {
            // Clones the nested settings too, so changing the copy's rule settings leaves the
            // original untouched; null stays null.
            return new RenameFileSettings
                   {
                       RenameRule = RenameRule,
                       RenameRuleSettings = RenameRuleSettings != null ? (IRenameRuleSettings) RenameRuleSettings.Clone() : null,
                   };
        }

        public bool Equals(SettingsContract.ISettings other)
        {
            return Equals(other as IRenameFileSettings);
        }

        private bool Equals(IRenameFileSettings other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Equal when the rules match and the nested settings are either both null or equal by
            // their own Equals.
            return RenameRule == other.RenameRule
                   && (RenameRuleSettings == null
                           ? other.RenameRuleSettings == null
                           : RenameRuleSettings.Equals(other.RenameRuleSettings));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            info.AddValue("RenameRule", RenameRule);
            info.AddValue("RenameRuleSettings", RenameRuleSettings);
        }

        public override int GetHashCode()
        {
            int hashCode = RenameRule.GetHashCode();
            // A null nested object adds 0, so without rule settings the hash is just the rule hash
            // times 397.
            hashCode = (hashCode*397) ^ (RenameRuleSettings != null ? RenameRuleSettings.GetHashCode() : 0);
            return hashCode;
        }

        #endregion
    }
}
