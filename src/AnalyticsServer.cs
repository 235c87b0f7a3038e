namespace BELMEVEL.Analytics
{
    /// <summary>
    /// Server parameters
    /// </summary>
    public class AnalyticsServer
    {
        /// <summary>
        /// Gets or sets a value indicating whether analytics service should use web services
        /// </summary>
        public bool UseWebService { get; set; }

        /// <summary>
        /// Gets or sets the connection method (HTTP / TCP)
        /// </summary>
        public eConnectionMethod ConnectionMethod { get; set; }

        /// <summary>
        /// Gets or sets the name of the analytics server
        /// Which is the same name as the BELMEVEL application server
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets the port for admin service(Restful Service)
        /// </summary>
        public string AdminPort { get; set; }

        /// <summary>
        /// Gets or sets the port for business service(Restful Service)
        /// </summary>
        public string BusinessPort { get; set; }

        /// <summary>
        /// Gets the connection method for the given value.
        /// </summary>
        public string ConnectionMethodStr
        {
            get
            {
                var returnVal = string.Empty;

                if (UseWebService)
                {
                    switch (ConnectionMethod)
                    {
                        case eConnectionMethod.nettcp:
                            returnVal = "net.tcp";
                            break;
                        case eConnectionMethod.http:
                            returnVal = "http";
                            break;
                        default:
                            returnVal = "http";
                            break;
                    }
                }

                return returnVal;
            }
        }

        /// <summary>
        /// Gets The Web Site Address to the admin service (Restful Service)
        /// </summary>
        public string AdminServicePath
        {
            get
            {
                var retVal = string.Empty;

                if (UseWebService)
                {
                    retVal = string.Format("{0}://{1}:{2}/BELMEVEL/Analytics/Administration", ConnectionMethodStr, ServerName, AdminPort);
                }

                return retVal;
            }
        }

        /// <summary>
        /// Gets The Web Site Address to the analytics database business service(Restful Service)
        /// </summary>
        public string AnalyticsDbServicePath
        {
            get
            {
                var retVal = string.Empty;

                if (UseWebService)
                {
                    retVal = string.Format("{0}://{1}:{2}/BELMEVEL/Analytics/AnalyticsDb", ConnectionMethodStr, ServerName, BusinessPort);
                }

                return retVal;
            }
        }

        /// <summary>
        /// Gets the Utilities DLL web service path.
        /// </summary>
        public string UtilitiesServicePath
        {
            get
            {
                var retVal = string.Empty;

                if (UseWebService)
                {
                    retVal = string.Format("{0}://{1}:{2}/BELMEVEL/Analytics/Utilities"
                        , ConnectionMethodStr 
                        , ServerName 
                        , BusinessPort);
                }

                return retVal;
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="AnalyticsServer"/> class.
        /// </summary>
        public AnalyticsServer()
        {
            ServerName = string.Empty;
            ConnectionMethod = eConnectionMethod.http;
            AdminPort = string.Empty;
            BusinessPort = string.Empty;
            UseWebService = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalyticsServer"/> class.
        /// </summary>
        public AnalyticsServer(string serverName, string connectionMethod, string adminPort, string businessPort, string useWebService)
        {
            try
            {
                ServerName = serverName == null ? string.Empty : serverName;
                AdminPort = adminPort == null ? string.Empty : adminPort;
                BusinessPort = businessPort == null ? string.Empty : businessPort;

                bool value = false;
                bool.TryParse(useWebService, out value);
                UseWebService = value;


                int connectionMethodType = 0;

                if (UseWebService)
                {
                    int.TryParse(connectionMethod, out connectionMethodType);
                }
                
                ConnectionMethod = (eConnectionMethod)connectionMethodType;

            }
            catch
            {

                throw;
            }
        }
    }
}
