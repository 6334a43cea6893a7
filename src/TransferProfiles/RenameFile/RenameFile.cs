/*
 * Declares the settings for file rename rules. IRenameFileSettings pairs a RenameRule value with
 * an IRenameRuleSettings object, and each of the eight rules has its own interface here that adds
 * the fields that rule needs. The rule-specific interfaces also extend ISerializable, which
 * IRenameFileSettings does not. The enums choose the case change, the end where text or numbering
 * goes, the date-time format and the side to trim.
 */
namespace TransferProfiles.RenameFile
{
    using System;
    using System.Runtime.Serialization;
    using SettingsContract;

    public enum AddDateTimeFormat
    {
        Date = 0,
        Time = 1,
        DateAndTime = 2,
    }

    public enum AddTextMode
    {
        Beginning = 0,
        End = 1,
    }

    public enum ChangeCaseMode
    {
        UpperCase = 0,
        LowerCase = 1,
        Capitalize = 2,
    }

    public enum RenameRule
    {
        ChangeCase = 0,
        AppendText = 1,
        PrependText = 2,
        ReplaceText = 3,
        RemoveText = 4,
        TrimCharacter = 5,
        AddDateAndTime = 6,
        AddAutoNumbering = 7,
    }

    public enum TrimCharacterMode
    {
        Left = 0,
        Right = 1,
        LeftAndRight = 2,
    }

    /// <summary>
    /// AddTextMode is reused here to place the counter at the Beginning or End of the name.
    /// </summary>
    public interface IAddAutoNumberingSettings : IRenameRuleSettings, ISettings, ICloneable, IEquatable<ISettings>, ISerializable
    {
        AddTextMode AddAutoNumberingMode { get; set; }

        int AutoNumberingStartsWith { get; set; }
    }

    public interface IAddDateTimeSettings : IRenameRuleSettings, ISettings, ICloneable, IEquatable<ISettings>, ISerializable
    {
        AddTextMode AddDateTimeMode { get; set; }

        AddDateTimeFormat AddDateTimeFormat { get; set; }
    }

    public interface IAppendTextSettings : IRenameRuleSettings, ISettings, ICloneable, IEquatable<ISettings>, ISerializable
    {
        string AppendText { get; set; }
    }

    public interface IChangeCaseSettings : IRenameRuleSettings, ISettings, ICloneable, IEquatable<ISettings>, ISerializable
    {
        ChangeCaseMode ChangeCaseMode { get; set; }

        string ChangeOnlyText { get; set; }

        /// <summary>
        /// Each of the three text-matching rules, change case, remove and replace, declares its own
        /// IsCaseSensitive, so these settings are independent of one another.
        /// </summary>
        bool IsCaseSensitive { get; set; }
    }

    public interface IPrependTextSettings : IRenameRuleSettings, ISettings, ICloneable, IEquatable<ISettings>, ISerializable
    {
        string PrependText { get; set; }
    }

    public interface IRemoveTextSettings : IRenameRuleSettings, ISettings, ICloneable, IEquatable<ISettings>, ISerializable
    {
        string TextToRemove { get; set; }

        bool IsCaseSensitive { get; set; }
    }

    public interface IRenameFileSettings : ISettings, ICloneable, IEquatable<ISettings>
    {
        /// <summary>
        /// The property types allow any pairing, so code that sets RenameRule must also set
        /// RenameRuleSettings to the matching interface, for example AppendText with
        /// IAppendTextSettings.
        /// </summary>
        RenameRule RenameRule { get; set; }

        IRenameRuleSettings RenameRuleSettings { get; set; }
    }

    public interface IReplaceTextSettings : IRenameRuleSettings, ISettings, ICloneable, IEquatable<ISettings>, ISerializable
    {
        string ReplaceThisText { get; set; }

        string ReplaceTextWith { get; set; }

        bool IsCaseSensitive { get; set; }
    }

    public interface ITrimCharacterSettings : IRenameRuleSettings, ISettings, ICloneable, IEquatable<ISettings>, ISerializable
    {
        TrimCharacterMode TrimCharacterMode { get; set; }

        /// <summary>
        /// Left and right trims have separate counts, so the two ends need not trim the same number
        /// of characters.
        /// </summary>
        int TrimCharacterLeftCount { get; set; }

        int TrimCharacterRightCount { get; set; }
    }
}
