using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using PhotoSyncServiceSettings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PhotoSyncServiceConfigurator.Tests
{
    // Opens the real window on a registry and a service folder of the tests' own, and acts as its user.
    static class Driver
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "PhotoSyncTests-" + Guid.NewGuid());
        public static readonly string ServiceFile = Path.Combine(Root, "services", Strings.ServiceName);

        static Driver()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            Environment.SetEnvironmentVariable("SERVICES_DIR", Path.GetDirectoryName(ServiceFile));
            Directory.CreateDirectory(Path.GetDirectoryName(ServiceFile));
        }

        // A folder of the tests' own that exists.
        public static string Folder(string name)
        {
            return Directory.CreateDirectory(Path.Combine(Root, name)).FullName;
        }

        public static void ClearStore()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\PhotoSync", false);
        }

        // Stores the given folders, the first one the default, and opens the window on them.
        public static PhotoSyncServiceConfigurator Open(params string[] folders)
        {
            ReceiveFoldersDataSource list = new ReceiveFoldersDataSource();
            foreach (string path in folders)
            {
                list.Add(new ReceiveFolder { path = path, title = Path.GetFileName(path), active = list.Count == 0 });
            }
            PhotoSyncProperties.Instance.setReceiveFolders(list);
            PhotoSyncServiceConfigurator form = new PhotoSyncServiceConfigurator();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(Form form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Raises a control's event as the user's key or click raises it.
        public static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        public static void ClickMenu(Form form, string item)
        {
            ((ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single().DropDownItems[item]).PerformClick();
        }

        // Keeps the window's message loop going until the condition holds, for some seconds at most.
        public static bool WaitFor(Func<bool> condition)
        {
            for (DateTime end = DateTime.Now.AddSeconds(10); DateTime.Now < end; Thread.Sleep(50))
            {
                Application.DoEvents();
                if (condition())
                {
                    return true;
                }
            }
            return false;
        }

        // Waits for a modal window showing this text as its caption or a label, on whatever thread it runs,
        // and clicks its button. When none comes, it closes whatever modal window blocks the test, and fails.
        public static Task Answer(string text, string button = "OK")
        {
            return Task.Run(() =>
            {
                for (DateTime end = DateTime.Now.AddSeconds(20); DateTime.Now < end; Thread.Sleep(100))
                {
                    Form window = ModalWindows().FirstOrDefault(f => f.Text == text || f.Controls.OfType<Label>().Any(l => l.Text == text));
                    if (window != null)
                    {
                        window.Invoke((MethodInvoker)(() => window.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick()));
                        return;
                    }
                }
                foreach (Form window in ModalWindows())
                {
                    window.Invoke((MethodInvoker)window.Close);
                }
                throw new TimeoutException("No window shows " + text);
            });
        }

        private static Form[] ModalWindows()
        {
            try
            {
                return Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray();
            }
            catch (InvalidOperationException)
            {
                return new Form[0];
            }
        }

        // Serves an appcast whose one item has this version where the tests' App.config points the update check.
        public static HttpListener ServeAppCast(string version)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:35780/");
            listener.Start();
            byte[] appCast = Encoding.UTF8.GetBytes(
                "<rss version=\"2.0\" xmlns:sparkle=\"http://www.andymatuschak.org/xml-namespaces/sparkle\"><channel><item>" +
                "<title>PhotoSync " + version + "</title><enclosure url=\"http://localhost/setup.msi\" sparkle:version=\"" + version + "\" />" +
                "</item></channel></rss>");
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = listener.GetContext();
                    context.Response.OutputStream.Write(appCast, 0, appCast.Length);
                    context.Response.Close();
                }
            });
            return listener;
        }
    }
}
