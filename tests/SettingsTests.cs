/*
 * Checks the settings store and the window's validation and folder editing against the registry.
 * Tests that check what was saved close the window, or quit through its menu. They then read the
 * result through a new PhotoSyncProperties, whose empty cache forces the folder list to be read
 * from the registry rather than reused from Instance. Tests run one at a time, as the driver's
 * assembly attribute sets, since they all share one registry.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PhotoSyncServiceSettings;
using Xunit;

namespace PhotoSyncServiceConfigurator.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void StoreHasDefaultsWhenNothingIsStored()
        {
            // ClearStore empties the registry first, so every value below must come from the
            // getters' defaults.
            Driver.ClearStore();
            PhotoSyncProperties store = new PhotoSyncProperties();
            Assert.Equal(Environment.MachineName, store.machineName());
            Assert.Equal(35722, store.port());
            Assert.False(store.getIgnorePermissionSettings());
            Assert.False(store.getUseRecordingDate());
            ReceiveFolder pictures = Assert.Single(store.receiveFolders());
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), pictures.path);
            Assert.True(pictures.active);
        }

        [Fact]
        public void QuitSavesWhatWasTypedIntoTheWindow()
        {
            using (PhotoSyncServiceConfigurator form = Driver.Open(Driver.Folder("Camera")))
            {
                Driver.Get<TextBox>(form, "machinename").Text = "nas";
                Driver.Get<TextBox>(form, "port").Text = "40001";
                Driver.Get<CheckBox>(form, "ignorePermissionSettings").Checked = true;
                Driver.Get<CheckBox>(form, "chbUseRecordingDate").Checked = true;
                Driver.ClickMenu(form, "menuItemQuit");
            }
            PhotoSyncProperties restarted = new PhotoSyncProperties();
            Assert.Equal("nas", restarted.machineName());
            Assert.Equal(40001, restarted.port());
            Assert.True(restarted.getIgnorePermissionSettings());
            Assert.True(restarted.getUseRecordingDate());
            Assert.Equal("Camera", Assert.Single(restarted.receiveFolders()).title);
        }

        [Fact]
        public void ServerNameAndPortAreRefusedWhenInvalid()
        {
            using (PhotoSyncServiceConfigurator form = Driver.Open(Driver.Folder("Camera")))
            {
                TextBox machinename = Driver.Get<TextBox>(form, "machinename");
                TextBox port = Driver.Get<TextBox>(form, "port");
                ErrorProvider errors = Driver.Get<ErrorProvider>(form, "errorProvider");

                machinename.Text = "";
                // ValidateChildren returns false when any control's validation fails, and the
                // ErrorProvider holds the message for the offending box.
                Assert.False(form.ValidateChildren());
                Assert.Equal(Strings.hostnameEmptyError, errors.GetError(machinename));
                machinename.Text = "nas";

                port.Text = "";
                Assert.False(form.ValidateChildren());
                Assert.Equal(Strings.portEmptyError, errors.GetError(port));
                // 1023 lies below the range, 65536 above it, and 99999999999 exceeds Int32, so
                // even a number that cannot be parsed as an int must get the range message.
                foreach (string outside in new[] { "1023", "65536", "99999999999" })
                {
                    port.Text = outside;
                    Assert.False(form.ValidateChildren());
                    Assert.Equal(Strings.portRangeError, errors.GetError(port));
                }
                port.Text = "1024";
                Assert.True(form.ValidateChildren());
                Assert.Equal("", errors.GetError(port));

                // A text box drops a KeyPress whose Handled is set, so letters are expected to be
                // blocked and digits let through.
                KeyPressEventArgs letter = new KeyPressEventArgs('a');
                KeyPressEventArgs digit = new KeyPressEventArgs('7');
                Driver.Raise(port, "OnKeyPress", letter);
                Driver.Raise(port, "OnKeyPress", digit);
                Assert.True(letter.Handled);
                Assert.False(digit.Handled);
            }
        }

        [Fact]
        public void RemovingTheDefaultFolderMakesTheFirstOneDefaultAndKeepsTheLast()
        {
            string camera = Driver.Folder("Camera"), phone = Driver.Folder("Phone"), tablet = Driver.Folder("Tablet");
            using (PhotoSyncServiceConfigurator form = Driver.Open(camera, phone, tablet))
            {
                DataGridView grid = Driver.Get<DataGridView>(form, "receivefolders");
                Button remove = Driver.Get<Button>(form, "buttonDeleteRow");
                // Removing the first, default row should move Phone up to row 0 and make it both
                // the default and the save path.
                grid.CurrentCell = grid.Rows[0].Cells[1];
                remove.PerformClick();
                Assert.Equal(phone, grid.Rows[0].Cells[2].Value);
                Assert.Equal(true, grid.Rows[0].Cells[0].Value);
                Assert.Equal(phone, form.getSavePath());

                // Row 1 is now Tablet; removing it leaves one row, and the remove button must turn
                // off so the last folder stays.
                grid.CurrentCell = grid.Rows[1].Cells[1];
                remove.PerformClick();
                Assert.Equal(1, grid.RowCount);
                Assert.False(remove.Enabled);
                form.Close();
            }
            Assert.Equal(phone, Assert.Single(new PhotoSyncProperties().receiveFolders()).path);
        }

        [Fact]
        public void EditedTitleIsSavedAndAnEmptyOneRefused()
        {
            using (PhotoSyncServiceConfigurator form = Driver.Open(Driver.Folder("Camera")))
            {
                DataGridView grid = Driver.Get<DataGridView>(form, "receivefolders");
                Driver.Get<Button>(form, "buttonEditTitle").PerformClick();
                Assert.True(grid.IsCurrentCellInEditMode);
                grid.EditingControl.Text = "";
                // EndEdit returns false while the empty title is refused, and the cell stays in
                // edit mode for the next try.
                Assert.False(grid.EndEdit());
                Assert.Equal(Strings.titleMustNotBeEmpty, grid.Rows[0].ErrorText);

                grid.EditingControl.Text = "Holidays";
                Assert.True(grid.EndEdit());
                form.Close();
            }
            Assert.Equal("Holidays", new PhotoSyncProperties().receiveFolders()[0].title);
        }

        [Fact]
        public void DefaultFolderIsChosenAndOneThatDoesNotExistRefused()
        {
            string camera = Driver.Folder("Camera"), phone = Driver.Folder("Phone");
            // The third path is never created, so it is a folder that does not exist.
            using (PhotoSyncServiceConfigurator form = Driver.Open(camera, phone, Path.Combine(Driver.Root, "gone")))
            {
                DataGridView grid = Driver.Get<DataGridView>(form, "receivefolders");
                var refused = Driver.Answer(Strings.Error);
                // Column 0 is the default flag: a click on it for the missing folder should bring
                // up an Error message and leave Camera as the default.
                Driver.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(0, 2));
                refused.Wait();
                Assert.Equal(camera, form.getSavePath());

                Driver.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(0, 1));
                Assert.Equal(phone, form.getSavePath());

                grid.CurrentCell = grid.Rows[0].Cells[1];
                // The select button makes the current row, Camera, the default again.
                Driver.Get<Button>(form, "buttonSelectFolder").PerformClick();
                Assert.Equal(camera, form.getSavePath());
                form.Close();
            }
            // Closing stores the default flag with the first folder.
            Assert.True(new PhotoSyncProperties().receiveFolders()[0].active);
        }
    }
}
