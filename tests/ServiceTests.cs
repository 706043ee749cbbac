/*
 * Checks how the window shows and drives the service, whose status lives as text in
 * Driver.ServiceFile. Shows checks the status label and both buttons at once, so WaitFor can keep
 * polling it until the displayed status catches up with the file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PhotoSyncServiceSettings;
using Xunit;

namespace PhotoSyncServiceConfigurator.Tests
{
    public class ServiceTests
    {
        private static bool Shows(PhotoSyncServiceConfigurator form, string status, bool startEnabled, bool stopEnabled)
        {
            return Driver.Get<Label>(form, "labelServiceStatusValue").Text == status
                && Driver.Get<Button>(form, "buttonStartService").Enabled == startEnabled
                && Driver.Get<Button>(form, "buttonStopService").Enabled == stopEnabled;
        }

        [Fact]
        public void MissingServiceIsNotFoundAndCannotBeStarted()
        {
            // Without the file, no service of that name exists, so the window should hold no
            // controller and disable both buttons.
            File.Delete(Driver.ServiceFile);
            using (PhotoSyncServiceConfigurator form = Driver.Open(Driver.Folder("Camera")))
            {
                Assert.Null(form.photoSyncServiceController);
                Assert.True(Shows(form, Strings.StatusNotFound, false, false));
            }
        }

        [Fact]
        public void StartAndStopSaveTheSettingsAndThePollerShowsTheStatus()
        {
            File.WriteAllText(Driver.ServiceFile, "Stopped");
            using (PhotoSyncServiceConfigurator form = Driver.Open(Driver.Folder("Camera")))
            {
                Assert.True(Driver.WaitFor(() => Shows(form, Strings.StatusStopped, true, false)));
                Driver.Get<CheckBox>(form, "ignorePermissionSettings").Checked = true;
                Driver.Get<Button>(form, "buttonStartService").PerformClick();
                // Read right after the click, this shows that the settings were stored by the time
                // Start returned.
                Assert.True(PhotoSyncProperties.Instance.getIgnorePermissionSettings());
                Assert.True(Driver.WaitFor(() => Shows(form, Strings.StatusRunning, false, true)));

                Driver.Get<Button>(form, "buttonStopService").PerformClick();
                Assert.True(Driver.WaitFor(() => Shows(form, Strings.StatusStopped, true, false)));
                Assert.Equal("Stopped", File.ReadAllText(Driver.ServiceFile));
            }
        }

        [Fact]
        public void RunningServiceIsRestartedOnlyWhenTheServerNameOrPortChanges()
        {
            File.WriteAllText(Driver.ServiceFile, "Running");
            DateTime untouched = new DateTime(2000, 1, 1);
            // A fixed past write time makes any later write to the file, such as a restart,
            // visible as a changed time.
            File.SetLastWriteTime(Driver.ServiceFile, untouched);
            Driver.Open(Driver.Folder("Camera")).Close();
            Assert.Equal(untouched, File.GetLastWriteTime(Driver.ServiceFile));

            using (PhotoSyncServiceConfigurator form = Driver.Open(Driver.Folder("Camera")))
            {
                Driver.Get<TextBox>(form, "port").Text = "40002";
                form.Close();
            }
            // After the port change the file was rewritten yet still reads Running, which is what
            // a stop followed by a start leaves.
            Assert.NotEqual(untouched, File.GetLastWriteTime(Driver.ServiceFile));
            Assert.Equal("Running", File.ReadAllText(Driver.ServiceFile));
        }
    }
}
