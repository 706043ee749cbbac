/*
 * Holds the fixed English texts of the configurator: captions, menu items, labels, validation and
 * error messages, and service status names.
 */
namespace PhotoSyncServiceConfigurator
{
    public static class Strings
    {
        public const string Application = "PhotoSync Service Configurator";
        /// <summary>
        /// Besides being shown, ServiceName names the status file that the test driver creates for
        /// the service.
        /// </summary>
        public const string ServiceName = "PhotoSync Service";

        /// <summary>
        /// An ampersand marks the next letter as the keyboard mnemonic in WinForms menus and check
        /// boxes, so Alt+F reaches this item.
        /// </summary>
        public const string File = "&File";
        public const string about = "About";
        public const string checkForUpdates = "Check for update";
        public const string quit = "Quit";

        public const string ServerProperties = "Server properties";
        public const string ServerName = "Server name";
        public const string ServerPort = "Server port";
        public const string hostnameEmptyError = "Please enter a server name.";
        public const string portEmptyError = "Please enter a port.";
        /// <summary>
        /// The tests expect 1023 and 65536 to be refused with this text and 1024 to be accepted.
        /// </summary>
        public const string portRangeError = "The port must be a number from 1024 to 65535.";

        public const string SavePhotosHere = "Save received photos and videos here";
        public const string Add = "Add";
        public const string Remove = "Remove";
        public const string Edit = "Edit";
        public const string ChangeFolder = "Change folder...";
        public const string Default = "Default";
        public const string Title = "Title";
        public const string Path = "Path";
        public const string selectTargetFolder = "Select the folder for received photos and videos";
        public const string titleMustNotBeEmpty = "The title must not be empty.";
        /// <summary>
        /// The {0} placeholders are for string.Format: here the folder path, and further down the
        /// version.
        /// </summary>
        public const string msgDirectoryDoesntExist = "The folder {0} doesn't exist.";
        public const string ignorePermissionSettings = "&Ignore permission settings on network shares";
        public const string chbUseRecordingDate = "Use recording date as file modification date";

        public const string ServiceProperties = "Service properties";
        public const string Status = "Status";
        /// <summary>
        /// The service tests compare the status label's text with these three.
        /// </summary>
        public const string StatusNotFound = "Not found";
        public const string StatusRunning = "Running";
        public const string StatusStopped = "Stopped";
        public const string Start = "Start Service";
        public const string Stop = "Stop Service";

        public const string isActualVersion = "You are using the current version ({0}).";
        public const string Info = "Info";
        public const string Error = "Error";
    }
}
