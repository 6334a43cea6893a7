namespace AutomationResourceHelpers
{
    /// <summary>
    /// Resources of the automation (scheduling) part.
    /// </summary>
    public static class AutomationResources
    {
        /// <summary>
        /// The format of a schedule's task name: {0} the product short name, {1} a new Guid.
        /// </summary>
        public const string schedule_taskNameFormat = "{0}_{1}";
    }
}
