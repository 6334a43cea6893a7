namespace Email.Contract
{
    /// <summary>
    /// How an e-mail is sent.
    /// </summary>
    public enum ConnectionType
    {
        /// <summary>
        /// Through the mail client of the system.
        /// </summary>
        System = 0,

        /// <summary>
        /// Through the outgoing mail server that the e-mail settings name.
        /// </summary>
        Smtp = 1,
    }
}
