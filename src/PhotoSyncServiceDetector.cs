using System;
using System.ServiceProcess;
using System.Threading;

namespace PhotoSyncServiceConfigurator
{
    // Polls the service about once a second and hands its status to the form.
    public class PhotoSyncServiceDetector
    {
        private readonly PhotoSyncServiceConfigurator form;
        private volatile bool shouldStop;

        public PhotoSyncServiceDetector(PhotoSyncServiceConfigurator form)
        {
            this.form = form;
        }

        public void DoWork()
        {
            while (!shouldStop)
            {
                ServiceController controller = form.photoSyncServiceController;
                if (controller != null)
                {
                    try
                    {
                        controller.Refresh();
                        form.serviceStatus(controller.Status.ToString().ToLower());
                    }
                    catch (Exception)
                    {
                        // The service went away; the next poll tries again.
                    }
                }
                Thread.Sleep(1000);
            }
        }

        public void RequestStop()
        {
            shouldStop = true;
        }
    }
}
