namespace BELMEVEL.Analytics
{
    public class ConnectionClass
    {
        /// <summary>
        /// Gets or sets the name of the database host
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets whether the connection uses NT or login security to connect to SQL
        /// </summary>
        public bool UseNtSecurity { get; set; }

        /// <summary>
        /// Gets or sets the SQL login to use
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Gets or sets the SQL password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the relevant database name
        /// </summary>
        public string DatabaseName { get; set; }
    }
}
