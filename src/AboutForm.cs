/*
 * Builds a fixed-size About dialog, centred on its owner and kept out of the taskbar, that shows
 * the application name and the running assembly's version above an OK button.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace PhotoSyncServiceConfigurator
{
    public class AboutForm : Form
    {
        public AboutForm()
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(12, 12);
            // The \n puts the version on a second line, and AutoSize lets the label grow to fit
            // both lines.
            label.Text = Strings.Application + "\nv" + Assembly.GetExecutingAssembly().GetName().Version;

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(197, 60);

            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
            ClientSize = new Size(284, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Icon = Properties.Resources.photosync;
            Text = Strings.about;
        }
    }
}
