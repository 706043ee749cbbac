// Stand-in for Windows' Service Control Manager and its services (System.ServiceProcess), built only where the OS
// is not Windows: Mono's ServiceController throws NotImplementedException. Each service is a file in one folder,
// $SERVICES_DIR or else "services" in the temp folder, named after the service and holding its status.
using System.IO;
using System.Linq;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        Running = 4
    }

    public class ServiceController
    {
        public string ServiceName { get; set; }

        public ServiceControllerStatus Status
        {
            get { return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), File.ReadAllText(StatusFile).Trim()); }
        }

        private string StatusFile
        {
            get { return Path.Combine(Folder, ServiceName); }
        }

        private static string Folder
        {
            get { return Environment.GetEnvironmentVariable("SERVICES_DIR") ?? Path.Combine(Path.GetTempPath(), "services"); }
        }

        public static ServiceController[] GetServices()
        {
            if (!Directory.Exists(Folder))
            {
                return new ServiceController[0];
            }
            return Directory.GetFiles(Folder).Select(file => new ServiceController { ServiceName = Path.GetFileName(file) }).ToArray();
        }

        // Status reads the file each time, so there is nothing to refresh.
        public void Refresh()
        {
        }

        public void Start()
        {
            SetStatus(ServiceControllerStatus.Running);
        }

        public void Stop()
        {
            SetStatus(ServiceControllerStatus.Stopped);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            while (Status != desiredStatus)
            {
                Thread.Sleep(250);
            }
        }

        private void SetStatus(ServiceControllerStatus status)
        {
            if (!File.Exists(StatusFile))
            {
                throw new InvalidOperationException("Service " + ServiceName + " was not found.");
            }
            File.WriteAllText(StatusFile, status.ToString());
        }
    }
}
