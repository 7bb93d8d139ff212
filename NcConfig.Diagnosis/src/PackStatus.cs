namespace NcConfig
{
    /// <summary>
    /// Diagnosis package execute status
    /// </summary>
    public enum PackStatus
    {
        /// <summary>
        /// Waiting to execute
        /// </summary>
        Waiting,

        /// <summary>
        /// Executing a pack item
        /// </summary>
        Ongoing,

        /// <summary>
        /// Finished to execute a pack item
        /// </summary>
        Completed,

        /// <summary>
        /// Failed to execute a pack item
        /// </summary>
        Failed
    }
}
