namespace TransferProfiles.RenameFile
{
    using System.Runtime.Serialization;
    using SettingsContract;

    /// <summary>
    /// The settings of one rename rule, saved through its own GetObjectData and serialization constructor.
    /// </summary>
    public interface IRenameRuleSettings : ISettings, ISerializable
    {
    }
}
