namespace TransferProfiles
{
    /// <summary>
    /// The product names under which schedules are registered.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Changing either name changes the name under which schedules are registered.
        /// </summary>
        public const string ProductLongName = "First Spirit";

        public const string ProductShortName = "FSRESS";
    }
}
