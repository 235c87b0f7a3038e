namespace BELMEVEL.Analytics
{
    /// <summary>
    /// MessageType
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Information only
        /// </summary>
        Information,
        /// <summary>
        /// Query related
        /// </summary>
        Query,
        /// <summary>
        /// Warning only
        /// </summary>
        Warning,
        /// <summary>
        /// Critical
        /// </summary>
        Critical,
    }
}
