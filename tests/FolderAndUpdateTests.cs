/*
 * Acts as the user of the configurator's folder picker and update check. Each test opens the
 * window on folders of its own. It starts Driver.Answer before the click that opens a modal
 * window, since the click blocks until that window closes. Waiting on the returned task then fails
 * the test if the window never came. The update tests serve an appcast whose version matches or
 * exceeds the running assembly's.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PhotoSyncServiceConfigurator.Tests
{
    public class FolderAndUpdateTests
    {
        // The picker opens on the user's documents folder; a user who clicks OK chooses it.
        private static readonly string Chosen = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        [Fact]
        public void AddedFolderIsTitledByItsNameAndACancelledPickerAddsNothing()
        {
            using (PhotoSyncServiceConfigurator form = Driver.Open(Driver.Folder("Camera")))
            {
                DataGridView grid = Driver.Get<DataGridView>(form, "receivefolders");
                Button add = Driver.Get<Button>(form, "buttonAddRow");
                var cancelled = Driver.Answer(Strings.selectTargetFolder, "Cancel");
                add.PerformClick();
                cancelled.Wait();
                Assert.Equal(1, grid.RowCount);

                var chosen = Driver.Answer(Strings.selectTargetFolder);
                add.PerformClick();
                chosen.Wait();
                Assert.Equal(2, grid.RowCount);
                // Column 2 holds the path and column 1 the title, here the chosen folder's last
                // path segment.
                Assert.Equal(Chosen, grid.Rows[1].Cells[2].Value);
                Assert.Equal(Path.GetFileName(Chosen), grid.Rows[1].Cells[1].Value);
                Assert.True(Driver.Get<Button>(form, "buttonDeleteRow").Enabled);
            }
        }

        [Fact]
        public void FolderIsChangedByTheButtonAndByAClickOnItsPath()
        {
            using (PhotoSyncServiceConfigurator form = Driver.Open(Driver.Folder("Camera"), Driver.Folder("Phone")))
            {
                DataGridView grid = Driver.Get<DataGridView>(form, "receivefolders");
                grid.CurrentCell = grid.Rows[0].Cells[1];
                var chosen = Driver.Answer(Strings.selectTargetFolder);
                Driver.Get<Button>(form, "buttonChangeFolder").PerformClick();
                chosen.Wait();
                Assert.Equal(Chosen, grid.Rows[0].Cells[2].Value);

                chosen = Driver.Answer(Strings.selectTargetFolder);
                // The arguments are column then row: a click on the path cell of the second row.
                Driver.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(2, 1));
                chosen.Wait();
                Assert.Equal(Chosen, grid.Rows[1].Cells[2].Value);
            }
        }

        [Fact]
        public void CheckForUpdateSaysTheVersionIsCurrent()
        {
            // An appcast of the running version is not newer, so the check is expected to report
            // the version as current in an Info message.
            using (Driver.ServeAppCast(typeof(PhotoSyncServiceConfigurator).Assembly.GetName().Version.ToString()))
            using (PhotoSyncServiceConfigurator form = Driver.Open(Driver.Folder("Camera")))
            {
                var said = Driver.Answer(Strings.Info);
                Driver.ClickMenu(form, "menuItemCheckForUpdate");
                said.Wait();
            }
        }

        [Fact]
        public void NewerVersionIsOfferedAtStartAndOnCheck()
        {
            using (Driver.ServeAppCast("9.0.0.0"))
            using (PhotoSyncServiceConfigurator form = Driver.Open(Driver.Folder("Camera")))
            {
                // The first answer takes the offer made by the check at start, so the second can
                // only be the one the menu item opens.
                Driver.Answer("Update available").Wait();
                var offered = Driver.Answer("Update available");
                Driver.ClickMenu(form, "menuItemCheckForUpdate");
                offered.Wait();
            }
        }
    }
}
