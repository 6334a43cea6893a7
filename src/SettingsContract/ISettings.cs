namespace SettingsContract
{
    using System;

    /// <summary>
    /// Settings that can be reset to their defaults, copied and compared by value.
    /// </summary>
    public interface ISettings : ICloneable, IEquatable<ISettings>
    {
        /// <summary>
        /// Sets all the settings to their default values.
        /// </summary>
        void SetDefaults();
    }
}
