/*
 * Drives the configurator form through a test driver. One test seeds the shared settings store and
 * checks that the opened form shows those values, one grid row per folder, localized captions and
 * an enabled delete button. The other clicks the About menu item while a pending answer waits for
 * the dialog.
 */
using System.Windows.Forms;
using PhotoSyncServiceSettings;
using Xunit;

namespace PhotoSyncServiceConfigurator.Tests
{
    public class WindowTests
    {
        [Fact]
        public void OpensWithTheStoredSettings()
        {
            // Clearing first keeps values left by other tests out of the shared store, so the
            // unset ignore-permission option is expected to read as unchecked.
            Driver.ClearStore();
            PhotoSyncProperties.Instance.setStringValue(PhotoSyncProperties.PROP_MACHINE_NAME, "photo-host");
            PhotoSyncProperties.Instance.setInt32Value(PhotoSyncProperties.PROP_PORT, 40000);
            PhotoSyncProperties.Instance.setBooleanValue(PhotoSyncProperties.PROP_USE_RECORDING_DATE_AS_MODIFICATION_DATE, true);
            using (PhotoSyncServiceConfigurator form = Driver.Open(Driver.Folder("Camera"), Driver.Folder("Phone")))
            {
                Assert.Equal("photo-host", Driver.Get<TextBox>(form, "machinename").Text);
                Assert.Equal("40000", Driver.Get<TextBox>(form, "port").Text);
                Assert.False(Driver.Get<CheckBox>(form, "ignorePermissionSettings").Checked);
                Assert.True(Driver.Get<CheckBox>(form, "chbUseRecordingDate").Checked);
                DataGridView grid = Driver.Get<DataGridView>(form, "receivefolders");
                // Each folder passed to Open becomes a row in the same order, so the second row's
                // title cell holds "Phone".
                Assert.Equal(2, grid.RowCount);
                Assert.Equal(true, grid.Rows[0].Cells[0].Value);
                Assert.Equal("Phone", grid.Rows[1].Cells[1].Value);
                Assert.Equal(Strings.Title, grid.Columns[1].HeaderText);
                Assert.True(Driver.Get<Button>(form, "buttonDeleteRow").Enabled);
                Assert.Equal(Strings.ServerName + ":", Driver.Get<Label>(form, "label1").Text);
                Assert.Equal(Strings.Application, form.Text);
            }
        }

        [Fact]
        public void AboutBoxOpensAndCloses()
        {
            using (PhotoSyncServiceConfigurator form = Driver.Open(Driver.Folder("Camera")))
            {
                // The answer is set up before the click so it is already waiting when the dialog
                // matching Strings.about appears. Wait holds the test until that answer completes.
                var answered = Driver.Answer(Strings.about);
                Driver.ClickMenu(form, "menuItemAbout");
                answered.Wait();
            }
        }
    }
}
