/*
 * Gives the application icon, loaded by name from the assembly's embedded resources through one
 * ResourceManager that is created with the class and shared by every read.
 */
using System.Drawing;
using System.Resources;

namespace PhotoSyncServiceConfigurator.Properties
{
    internal static class Resources
    {
        private static readonly ResourceManager resourceManager =
            new ResourceManager("PhotoSyncServiceConfigurator.Properties.Resources", typeof(Resources).Assembly);

        internal static Icon photosync
        {
            get { return (Icon)resourceManager.GetObject("photosync"); }
        }
    }
}
