// Stand-in for System.Deployment.Application (ClickOnce deployment and updates of .NET Framework on Windows;
// Mono's System.Deployment.dll holds no types). Only the members UploadExcelData.SyncWithServerToCheckUpdate
// uses. This program is not network deployed: IsNetworkDeployed is false and, as in .NET,
// CurrentDeployment then throws InvalidDeploymentException. There is no deployment server to ask, so a
// check finds no update.
namespace System.Deployment.Application
{
    /// <summary>
    /// The ClickOnce deployment of the running program.
    /// </summary>
    public class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        /// <summary>
        /// Whether the program was installed through ClickOnce: false here.
        /// </summary>
        public static bool IsNetworkDeployed => false;

        /// <summary>
        /// The deployment of the running program; throws InvalidDeploymentException as it is not network deployed.
        /// </summary>
        public static ApplicationDeployment CurrentDeployment
        {
            get
            {
                if (!IsNetworkDeployed)
                {
                    throw new InvalidDeploymentException("Application identity is not set: the application is not network deployed.");
                }
                return new ApplicationDeployment();
            }
        }

        /// <summary>
        /// Asks the deployment server for an update; there is none to ask, so no update is available.
        /// </summary>
        public UpdateCheckInfo CheckForDetailedUpdate()
        {
            return new UpdateCheckInfo(false, false, null);
        }

        /// <summary>
        /// Downloads and installs an update; there is none, so nothing is installed and false is returned.
        /// </summary>
        public bool Update()
        {
            return false;
        }
    }

    /// <summary>
    /// What an update check found.
    /// </summary>
    public class UpdateCheckInfo
    {
        internal UpdateCheckInfo(bool updateAvailable, bool isUpdateRequired, Version minimumRequiredVersion)
        {
            UpdateAvailable = updateAvailable;
            IsUpdateRequired = isUpdateRequired;
            MinimumRequiredVersion = minimumRequiredVersion;
        }

        public bool UpdateAvailable { get; }

        public bool IsUpdateRequired { get; }

        public Version MinimumRequiredVersion { get; }
    }

    /// <summary>
    /// Base of the deployment errors.
    /// </summary>
    public class DeploymentException : SystemException
    {
        public DeploymentException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// An update could not be downloaded.
    /// </summary>
    public class DeploymentDownloadException : DeploymentException
    {
        public DeploymentDownloadException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The deployment is missing or corrupt.
    /// </summary>
    public class InvalidDeploymentException : DeploymentException
    {
        public InvalidDeploymentException(string message) : base(message)
        {
        }
    }
}
