// Stand-in for the NetSparkle update library (AppLimit.NetSparkle), which no package registry serves, with only the
// members the configurator calls. It reads a Sparkle appcast (an RSS feed whose items' enclosures carry
// sparkle:version) at an http or file address, compares its newest item with the running program's version,
// and tells the user of a newer one.
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace AppLimit.NetSparkle
{
    public class NetSparkleConfiguration
    {
        public string InstalledVersion { get; set; }
    }

    public class NetSparkleAppCastItem
    {
        public string Title { get; set; }
        public string Version { get; set; }
        public string DownloadLink { get; set; }
    }

    public class Sparkle
    {
        private static readonly XNamespace SparkleNamespace = "http://www.andymatuschak.org/xml-namespaces/sparkle";
        private static readonly TimeSpan CheckInterval = TimeSpan.FromDays(1);

        private readonly string appCastUrl;
        private readonly Assembly application;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sparkle(string appCastUrl)
        {
            this.appCastUrl = appCastUrl;
            application = Assembly.GetCallingAssembly();
        }

        public bool ShowDiagnosticWindow { get; set; }
        public Icon ApplicationWindowIcon { get; set; }
        public Image ApplicationIcon { get; set; }

        // Checks in the background, at once when asked and then once a day. This stand-in keeps no record of
        // earlier checks, so an initial check is always made in full, forced or not.
        public void StartLoop(bool doInitialCheck, bool forceInitialCheck)
        {
            Thread loop = new Thread(() =>
            {
                if (!doInitialCheck)
                {
                    Thread.Sleep(CheckInterval);
                }
                while (true)
                {
                    try
                    {
                        NetSparkleAppCastItem latestVersion;
                        if (IsUpdateRequired(GetApplicationConfig(), out latestVersion))
                        {
                            ShowUpdateNeededUI(latestVersion);
                        }
                    }
                    catch (Exception)
                    {
                        // The appcast can't be had now; the next check tries again.
                    }
                    Thread.Sleep(CheckInterval);
                }
            });
            loop.IsBackground = true;
            loop.Start();
        }

        public NetSparkleConfiguration GetApplicationConfig()
        {
            return new NetSparkleConfiguration { InstalledVersion = application.GetName().Version.ToString() };
        }

        public bool IsUpdateRequired(NetSparkleConfiguration config, out NetSparkleAppCastItem latestVersion)
        {
            string appCast;
            using (WebClient client = new WebClient())
            {
                appCast = client.DownloadString(appCastUrl);
            }
            latestVersion = XDocument.Parse(appCast).Descendants("item")
                .Select(item => new NetSparkleAppCastItem
                {
                    Title = (string)item.Element("title"),
                    Version = (string)item.Element("enclosure").Attribute(SparkleNamespace + "version"),
                    DownloadLink = (string)item.Element("enclosure").Attribute("url")
                })
                .OrderByDescending(item => new Version(item.Version))
                .FirstOrDefault();
            return latestVersion != null && new Version(latestVersion.Version) > new Version(config.InstalledVersion);
        }

        public void ShowUpdateNeededUI(NetSparkleAppCastItem currentItem)
        {
            MessageBox.Show(currentItem.Title + " (v" + currentItem.Version + ") is available:\n" + currentItem.DownloadLink,
                "Update available");
        }
    }
}
