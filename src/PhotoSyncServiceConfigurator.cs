/*
 * A Windows Forms window that edits the settings kept in PhotoSyncProperties and starts or stops
 * the Windows service looked up by Strings.ServiceName. The constructor relaunches the program
 * elevated if the user is not an administrator. It also localizes the controls, sets up update
 * checks, and loads the stored values into the fields and the folder grid. Load then closes any
 * instance that is not elevated and starts a background poller, whose status reports come back
 * through serviceStatus. Grid edits go straight into the bound ReceiveFoldersDataSource.
 * saveSettings writes everything back when the window closes or a service button is pressed, and
 * restarts the service when the server name or port changed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FolderSelect;
using System.IO;
using Microsoft.Win32;
using System.Security.Principal;
using AppLimit.NetSparkle;
using PhotoSyncServiceSettings;
using System.ServiceProcess;
using System.Diagnostics;
using System.Threading;
using System.Linq;
using System.Reflection;
using System.Drawing;

namespace PhotoSyncServiceConfigurator
{
    /// <summary>
    /// The main configuration window. It owns the service controllers, the update checker and the
    /// polling thread, and Dispose stops the poller.
    /// </summary>
    public class PhotoSyncServiceConfigurator : Form
    {
        /// <summary>
        /// Set to true by grid edits, Add and Remove. loadFormValuesFromDefaults resets it to false
        /// after it fills the form.
        /// </summary>
        private bool dataSourceChanged = false;
        /// <summary>
        /// The detector object created by startServicePoller. It is null whenever no poller is
        /// running, and stopServicePoller uses that to decide whether there is anything to stop.
        /// </summary>
        private PhotoSyncServiceDetector servicePoll;
        private Thread servicePollingThread;
        /// <summary>
        /// The last status string passed to serviceStatus, stored in lower case so it can be
        /// compared with ServiceControllerStatus names.
        /// </summary>
        private string _serviceStatus;
        /// <summary>
        /// Stays null when the user is not an administrator or when setting up the updater threw.
        /// checkForUpdates then does nothing.
        /// </summary>
        private Sparkle sparkle;

        /// <summary>
        /// Holds the result of searching the installed services by name. Its only role is to decide
        /// whether the designer-created controller below is kept.
        /// </summary>
        public ServiceController photoSyncServiceControllerCheck;
        /// <summary>
        /// Created by the designer for the service named "PhotoSync Service". The constructor sets
        /// it to null when the service is not installed, and every start, stop and restart path
        /// checks for null.
        /// </summary>
        public ServiceController photoSyncServiceController;

        public PhotoSyncServiceConfigurator()
        {
            // Runs before anything else so that a non-admin launch starts an elevated copy right
            // away. This instance keeps running until its Load handler exits it.
            Elevate();

            InitializeComponent();

            // FirstOrDefault returns null when no installed service has this name, for example
            // before the service has been installed.
            this.photoSyncServiceControllerCheck = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == Strings.ServiceName);
            if (this.photoSyncServiceControllerCheck == null) {
                this.photoSyncServiceController = null;
            }

            this.Text = Strings.Application;

            fileToolStripMenuItem.Text = Strings.File;
            menuItemAbout.Text = Strings.about + "...";
            menuItemCheckForUpdate.Text = Strings.checkForUpdates + "...";
            menuItemQuit.Text = Strings.quit;

            groupBox1.Text = Strings.ServerProperties;
            label1.Text = Strings.ServerName + ":";
            label3.Text = Strings.ServerPort + ":";

            label2.Text = Strings.SavePhotosHere + ":";
            buttonAddRow.Text = Strings.Add;
            buttonDeleteRow.Text = Strings.Remove;
            buttonEditTitle.Text = Strings.Edit;
            buttonChangeFolder.Text = Strings.ChangeFolder;
            buttonSelectFolder.Text = Strings.Default;
            ignorePermissionSettings.Text = Strings.ignorePermissionSettings;

            chbUseRecordingDate.Text = Strings.chbUseRecordingDate;


            groupBoxServiceProperties.Text = Strings.ServiceProperties;
            labelServiceStatus.Text = Strings.Status + ":";

            // Runs after the lookup above, so a missing service shows "not found" with both
            // buttons disabled until the poller reports otherwise.
            if (this.photoSyncServiceController == null) {
                labelServiceStatusValue.Text = Strings.StatusNotFound;
                buttonStartService.Enabled = false;
                buttonStopService.Enabled = false;
            }

            buttonStartService.Text = Strings.Start;
            buttonStopService.Text = Strings.Stop;

            // The updater is created only for administrators. Any exception while configuring it
            // leaves sparkle null instead of stopping the window from opening.
            if (Util.IsUserAnAdmin()) {
                try
                {
                    // The appcast address comes from the UpdateUrl key in the application
                    // configuration file.
                    sparkle = new Sparkle(System.Configuration.ConfigurationManager.AppSettings["UpdateUrl"]);
                    sparkle.ShowDiagnosticWindow = false;
                    sparkle.ApplicationWindowIcon = global::PhotoSyncServiceConfigurator.Properties.Resources.photosync;
                    sparkle.ApplicationIcon = global::PhotoSyncServiceConfigurator.Properties.Resources.photosync.ToBitmap();
                    sparkle.StartLoop(true, true);
                }
                catch (Exception){
                    sparkle = null;
                }
            }

            // Fields and the bound list must be loaded before initReceiveGridView, which renames
            // the grid's columns and hooks its events.
            loadFormValuesFromDefaults();

            initReceiveGridView();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Asks the polling thread to stop when the form is disposed, so it is not left
                // reporting to a closed window.
                stopServicePoller();
            }
            base.Dispose(disposing);
        }

        protected void checkForUpdates()
        {
            try
            {
                if (sparkle != null)
                {
                    NetSparkleConfiguration config = sparkle.GetApplicationConfig();
                    NetSparkleAppCastItem NewVersion;
                    if (sparkle.IsUpdateRequired(config, out NewVersion))
                    {
                        sparkle.ShowUpdateNeededUI(NewVersion);
                    }
                    else
                    {
                        Assembly assembly = Assembly.GetExecutingAssembly();
                        string formattedVersion = "v" + assembly.GetName().Version.ToString();
                        MessageBox.Show(string.Format(Strings.isActualVersion, formattedVersion), Strings.Info);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Strings.Error);
            }
        }

        /// <summary>
        /// Returns the path of the folder marked active in the stored folder list. It returns null
        /// when there is no list or no entry is active. buttonDeleteRow_Click uses the null result
        /// to pick a new default.
        /// </summary>
        public string getSavePath()
        {
            ReceiveFoldersDataSource ds = PhotoSyncProperties.Instance.receiveFolders();

            if (ds != null)
            {
                ReceiveFolder folder = ds.getActiveFolder();
                if (folder != null)
                {
                    return folder.path;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies the stored server name, port and both flags into the controls and binds the grid
        /// to the stored folder list. The grid then edits that list object directly.
        /// </summary>
        public void loadFormValuesFromDefaults()
        {

            machinename.Text = PhotoSyncProperties.Instance.machineName();
            port.Text = PhotoSyncProperties.Instance.port().ToString();
            ignorePermissionSettings.Checked = PhotoSyncProperties.Instance.getIgnorePermissionSettings();
            chbUseRecordingDate.Checked = PhotoSyncProperties.Instance.getUseRecordingDate();

            receiveFoldersDataSourceBindingSource.DataSource = PhotoSyncProperties.Instance.receiveFolders();

            // Removal stays disabled while fewer than two folders exist, so the list never drops
            // below one entry through the Remove button.
            if (((ReceiveFoldersDataSource)(receiveFoldersDataSourceBindingSource.DataSource)).Count < 2)
            {
                buttonDeleteRow.Enabled = false;
            }
            else
            {
                buttonDeleteRow.Enabled = true;
            }
            dataSourceChanged = false;
			
        }


        /// <summary>
        /// Writes the form back into PhotoSyncProperties. Only a changed server name or port marks
        /// a restart as needed. The folder list and both check boxes are written every time.
        /// </summary>
        private void saveSettings()
        {
            Boolean restartRequired = false;
            // Reads the stored name, passing the text box value as the fallback. With nothing
            // stored, the two values compare equal and no restart is triggered.
            string machineName = PhotoSyncProperties.Instance.getStringValue(PhotoSyncProperties.PROP_MACHINE_NAME, machinename.Text);
            if (machinename.Text.Length > 0)
            {
                if (!machineName.Equals(machinename.Text))
                {
                    PhotoSyncProperties.Instance.setStringValue(PhotoSyncProperties.PROP_MACHINE_NAME, machinename.Text);
                    restartRequired = true;
                }
            }
            else
            {
                // An empty name is not saved. The box is refilled with the stored name instead.
                machinename.Text = machineName;
            }


            // 35722 is the fallback when no port has been stored yet.
            int portElement = PhotoSyncProperties.Instance.getInt32Value(PhotoSyncProperties.PROP_PORT, 35722);
            try
            {
                // Ports outside 1024–65535 are not saved. For example, "80" or "70000" puts the
                // stored port back into the box. A changed in-range value such as 8080 replacing
                // 35722 is stored and marks a restart.
                if (Convert.ToInt32(port.Text) < 1024 || Convert.ToInt32(port.Text) > 65535)
                {
                    port.Text = portElement.ToString();
                }
                else if (portElement != Convert.ToInt32(port.Text))
                {
                    PhotoSyncProperties.Instance.setInt32Value(PhotoSyncProperties.PROP_PORT, Convert.ToInt32(port.Text));
                    restartRequired = true;
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException)
            {
                port.Text = portElement.ToString();
            }

            PhotoSyncProperties.Instance.setReceiveFolders((ReceiveFoldersDataSource)receiveFoldersDataSourceBindingSource.DataSource);
            PhotoSyncProperties.Instance.setBooleanValue(PhotoSyncProperties.PROP_IGNORE_PERMISSION_SETTINGS, ignorePermissionSettings.Checked);
            PhotoSyncProperties.Instance.setBooleanValue(PhotoSyncProperties.PROP_USE_RECORDING_DATE_AS_MODIFICATION_DATE, chbUseRecordingDate.Checked);

            // The restart is skipped when the service is not installed, since the controller is
            // then null.
            if (restartRequired && this.photoSyncServiceController != null)
            {
                restartPhotoSyncService();
            }
        }

        /// <summary>
        /// Stops the service if it is running or starting, then starts it again. Each WaitForStatus
        /// call is given no timeout and blocks the calling UI thread until the service reaches that
        /// state. Errors from the service manager are shown in a message box.
        /// </summary>
        private void restartPhotoSyncService()
        {
            try
            {
                if (photoSyncServiceController.Status.Equals(ServiceControllerStatus.Running) || 
                    photoSyncServiceController.Status.Equals(ServiceControllerStatus.StartPending))
                {
                    photoSyncServiceController.Stop();
                }
                // Waiting here also covers a service that was already stopping when the restart
                // began.
                photoSyncServiceController.WaitForStatus(ServiceControllerStatus.Stopped);
                photoSyncServiceController.Start();
                photoSyncServiceController.WaitForStatus(ServiceControllerStatus.Running);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Strings.Error);
            }
        }

        /// <summary>
        /// Sets up the grid for single full-row selection with a white selection color, hooks the
        /// cell events, and localizes the headers. Columns 0–2 are the active, title and path
        /// columns created in InitializeComponent, in that order.
        /// </summary>
        public void initReceiveGridView()
        {
            receivefolders.CellBorderStyle = DataGridViewCellBorderStyle.None;
            receivefolders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            receivefolders.MultiSelect = false;

            DataGridViewCellStyle style = new DataGridViewCellStyle(receivefolders.DefaultCellStyle);
            style.SelectionBackColor = Color.White;
            style.SelectionForeColor = Color.Black;
            receivefolders.DefaultCellStyle = style;

            receivefolders.CellValidating += new DataGridViewCellValidatingEventHandler(this.receivefolders_CellValidating);
            receivefolders.CellClick += new DataGridViewCellEventHandler(this.receivefolders_CellClick);
            // A double click goes through the same handler as a single click, so it gets the same
            // default and folder-picker behavior.
            receivefolders.CellDoubleClick += new DataGridViewCellEventHandler(this.receivefolders_CellClick);
            receivefolders.CellValueChanged += new DataGridViewCellEventHandler(this.receivefolders_CellValueChanged);

            receivefolders.Columns[0].HeaderText = Strings.Default;
            receivefolders.Columns[1].HeaderText = Strings.Title;
            receivefolders.Columns[2].HeaderText = Strings.Path;
            // The active column is read-only, so users cannot tick it directly. Clicks on it are
            // handled in receivefolders_CellClick, which keeps exactly one row active.
            receivefolders.Columns[0].ReadOnly = true;
        }

        public void receivefolders_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes belong to header cells, so those changes are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                dataSourceChanged = true;
            }
        }

        /// <summary>
        /// Puts the current cell on the title column of the selected row and opens the editor with
        /// the text selected. CellValidating then rejects an empty title.
        /// </summary>
        private void buttonEditTitle_Click(object sender, EventArgs e)
        {
            int selected = receivefolders.SelectedRows[0].Index;
            receivefolders.CurrentCell = receivefolders.Rows[selected].Cells[1];
            receivefolders.BeginEdit(true);
        }
        /// <summary>
        /// Lets the user pick a new folder for the selected row. The path cell changes only if the
        /// dialog is confirmed. It starts in the user's Documents folder.
        /// </summary>
        private void buttonChangeFolder_Click(object sender, EventArgs e)
        {
            int selected = receivefolders.SelectedRows[0].Index;
            FolderSelect.FolderSelectDialog dialog = new FolderSelect.FolderSelectDialog();
            dialog.Title = Strings.selectTargetFolder;
            dialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (dialog.ShowDialog(IntPtr.Zero))
            {
                receivefolders.Rows[selected].Cells[2].Value = dialog.FileName;
            }
        }

        /// <summary>
        /// Makes the selected row the only active one by setting every other row's active cell to
        /// false.
        /// </summary>
        private void buttonSelectFolder_Click(object sender, EventArgs e)
        {
            int selected = receivefolders.SelectedRows[0].Index;
            for (int i = 0; i < receivefolders.RowCount; i++)
            {
                if (i != selected)
                {
                    receivefolders.Rows[i].Cells[0].Value = false;
                }
                else
                {
                    receivefolders.Rows[i].Cells[0].Value = true;
                }
            }
        }

        /// <summary>
        /// Adds a folder chosen in the dialog. Its title is the last part of the path, so
        /// "C:\Photos\Holiday" gets the title "Holiday". The list is changed directly, so
        /// ResetBindings(false) makes the grid show the new row.
        /// </summary>
        private void buttonAddRow_Click(object sender, EventArgs e)
        {
            FolderSelect.FolderSelectDialog dialog = new FolderSelect.FolderSelectDialog();
            dialog.Title = Strings.selectTargetFolder;
            dialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (dialog.ShowDialog(IntPtr.Zero))
            {
                ReceiveFolder item = new ReceiveFolder();
                item.path = dialog.FileName;
                item.title = Path.GetFileName(dialog.FileName);
                ((ReceiveFoldersDataSource)(receiveFoldersDataSourceBindingSource.DataSource)).Add(item);
                receiveFoldersDataSourceBindingSource.ResetBindings(false);

                // Adding a second folder turns on removal, as in loadFormValuesFromDefaults.
                if (((ReceiveFoldersDataSource)(receiveFoldersDataSourceBindingSource.DataSource)).Count < 2)
                {
                    buttonDeleteRow.Enabled = false;
                }
                else
                {
                    buttonDeleteRow.Enabled = true;
                }
                dataSourceChanged = true;
            }
            
        }

        /// <summary>
        /// Removes the selected folder, updates the Remove button, and makes sure some folder is
        /// still marked active.
        /// </summary>
        private void buttonDeleteRow_Click(object sender, EventArgs e)
        {
            if (receivefolders.SelectedRows.Count == 1)
            {
                int index = receivefolders.SelectedRows[0].Index;
                // Clears the current cell when it sits on the row being removed, so the grid lets
                // go of that row before the bound list drops it.
                foreach (DataGridViewRow r in receivefolders.SelectedRows)
                {
                    if (r == receivefolders.CurrentRow)
                    {
                        receivefolders.CurrentCell = null;
                    }
                }
                ((ReceiveFoldersDataSource)(receiveFoldersDataSourceBindingSource.DataSource)).RemoveAt(index);
                receiveFoldersDataSourceBindingSource.ResetBindings(false);
                dataSourceChanged = true;
            }

            // Runs even when no single row was selected, so the button state always matches the
            // current count.
            if (((ReceiveFoldersDataSource)(receiveFoldersDataSourceBindingSource.DataSource)).Count < 2)
            {
                buttonDeleteRow.Enabled = false;
            }
            else
            {
                buttonDeleteRow.Enabled = true;
            }

            // If the removed row was the active one, getSavePath finds no active folder and the
            // first remaining entry becomes the default. At least one entry remains, because
            // Remove is disabled below two entries.
            if (getSavePath() == null)
            {
                ((ReceiveFoldersDataSource)(receiveFoldersDataSourceBindingSource.DataSource))[0].active = true;
                receiveFoldersDataSourceBindingSource.ResetBindings(false);
            }
        }

        //event handler
        public void receivefolders_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataGridView senderGrid = (DataGridView)sender;
                if (e.ColumnIndex == 1)
                {
                    if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
                    {
                        senderGrid.Rows[e.RowIndex].ErrorText = Strings.titleMustNotBeEmpty;
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        senderGrid.Rows[e.RowIndex].ErrorText = null;
                        e.Cancel = false;
                    }
                }
            }
        }

        /// <summary>
        /// Handles clicks and double clicks. In the active column it makes the clicked row the only
        /// default, but only if that row's path exists on disk. In the path column it opens a
        /// folder picker and writes the chosen path into the cell.
        /// </summary>
        public void receivefolders_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataGridView senderGrid = (DataGridView)sender;
                if (e.ColumnIndex == 0)
                {
                    string str = (string)senderGrid.Rows[e.RowIndex].Cells[2].Value;
                    // A missing folder shows an error and leaves every row's active flag
                    // unchanged.
                    if (!Directory.Exists(str))
                    {
                        MessageBox.Show(string.Format(Strings.msgDirectoryDoesntExist, str), Strings.Error);
                        return;
                    }
                    for (int i = 0; i < senderGrid.RowCount; i++)
                    {
                        if (i != e.RowIndex)
                        {
                            senderGrid.Rows[i].Cells[0].Value = false;
                        }
                        else
                        {
                            senderGrid.Rows[i].Cells[0].Value = true;
                        }
                    }
                    return;
                }
                else if (e.ColumnIndex == 2)
                {
                    FolderSelect.FolderSelectDialog dialog = new FolderSelect.FolderSelectDialog();
                    dialog.Title = Strings.selectTargetFolder;
                    dialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    if (dialog.ShowDialog(IntPtr.Zero))
                    {
                        senderGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dialog.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// Settings are saved on every close, including closes started from the Quit menu through
        /// Application.Exit.
        /// </summary>
        private void PhotoSyncServiceConfigurator_FormClosing(object sender, FormClosingEventArgs e)
        {
            saveSettings();
        }

        /// <summary>
        /// For a user who is not an administrator, starts a second copy of this executable with the
        /// "runas" verb, which asks Windows for elevation. A refused prompt throws, and that
        /// exception is swallowed. In both cases this copy is later closed by the Load handler.
        /// </summary>
        private void Elevate()
        {
            if (!Util.IsUserAnAdmin())
            {
                try
                {
                    var info = new ProcessStartInfo(Application.ExecutablePath)
                    {
                        UseShellExecute = true,
                        Verb = "runas",
                        WindowStyle = ProcessWindowStyle.Normal,
                    };
                    Process.Start(info);
                }
                catch (Exception)
                {
                    // User refused to elevate.
                }
            }
        }

        /// <summary>
        /// A process that is not elevated exits here, before the poller starts. An elevated process
        /// starts polling the service status.
        /// </summary>
        private void PhotoSyncServiceConfigurator_Load(object sender, EventArgs e)
        {
            if (!Util.IsUserAnAdmin())
            {
                Application.Exit();
                return;
            }
            startServicePoller();
        }

        /// <summary>
        /// Replaces any running poller with a new detector that holds this form. The detector's
        /// DoWork runs on its own thread.
        /// </summary>
        private void startServicePoller()
        {
            stopServicePoller();
            try
            {
                servicePoll = new PhotoSyncServiceDetector(this);

                servicePollingThread = new Thread(servicePoll.DoWork);
                servicePollingThread.Start();
                while (!servicePollingThread.IsAlive) ;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Signals the detector to stop and drops both references. It does not wait for the thread
        /// to end.
        /// </summary>
        private void stopServicePoller()
        {
            if (servicePoll != null)
            {
                servicePoll.RequestStop();
                servicePoll = null;
                servicePollingThread = null;
            }
        }

        /// <summary>
        /// Receives a lower-case status name such as "running" or "stopped" and updates the buttons
        /// and label. Every control change goes through Invoke so the method can be called from a
        /// thread other than the UI thread.
        /// </summary>
        public void serviceStatus(string status)
        {
            try
            {
                if (!Util.IsUserAnAdmin()) {
                    this.Invoke((MethodInvoker)delegate {
                        buttonStartService.Enabled = false;
                        buttonStopService.Enabled = false;
                        labelServiceStatusValue.Text = Strings.StatusNotFound;
                    });
                }
                else
                {
                    _serviceStatus = status;
                    // Stop is enabled only for "running". Start is enabled below only for
                    // "stopped", so during pending states both buttons are disabled.
                    if (_serviceStatus.Equals(ServiceControllerStatus.Running.ToString().ToLower()))
                    {
                        this.Invoke((MethodInvoker)delegate {
                            buttonStopService.Enabled = true;
                            labelServiceStatusValue.Text = Strings.StatusRunning;
                        });
                    }
                    else
                    {
                        this.Invoke((MethodInvoker)delegate {
                            buttonStopService.Enabled = false;
                            labelServiceStatusValue.Text = Strings.StatusStopped;
                        });
                    }

                    // This second check runs after the first, so the label text it sets is the one
                    // that stays on screen.
                    if (_serviceStatus.Equals(ServiceControllerStatus.Stopped.ToString().ToLower()))
                    {
                        this.Invoke((MethodInvoker)delegate {
                            buttonStartService.Enabled = true;
                            labelServiceStatusValue.Text = Strings.StatusStopped;
                        });
                    }
                    else
                    {
                        this.Invoke((MethodInvoker)delegate {
                            buttonStartService.Enabled = false;
                            labelServiceStatusValue.Text = Strings.StatusRunning;
                        });
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Saves first so the service starts with the current settings. A name or port change also
        /// triggers a restart inside saveSettings before this call.
        /// </summary>
        private void buttonStartService_Click(object sender, EventArgs e)
        {
            saveSettings();

            if (this.photoSyncServiceController != null)
            {
                this.photoSyncServiceController.Start();
            }
        }

        /// <summary>
        /// Saves before stopping as well, so closing the window afterwards has nothing new to
        /// write.
        /// </summary>
        private void buttonStopService_Click(object sender, EventArgs e)
        {
            saveSettings();
            
            if (this.photoSyncServiceController != null)
            {
                this.photoSyncServiceController.Stop();
            }
        }

        /// <summary>
        /// Blocks every typed character except digits and control keys such as Backspace. Pasted
        /// text is not filtered here.
        /// </summary>
        private void port_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        /// <summary>
        /// Keeps focus in the port box until it holds a number from 1024 to 65535. Text that cannot
        /// be converted, including numbers too large for Int32, reports the range error through the
        /// catch.
        /// </summary>
        private void port_Validating(object sender, CancelEventArgs e)
        {
            errorProvider.SetError(port, "");
            try
            {
                if (port.Text.Length == 0)
                {
                    errorProvider.SetError(port, Strings.portEmptyError);
                    e.Cancel = true;
                    return;
                }
                if (Convert.ToInt32(port.Text) > 65535)
                {
                    errorProvider.SetError(port, Strings.portRangeError);
                    e.Cancel = true;
                    return;
                }
                if (Convert.ToInt32(port.Text) < 1024)
                {
                    errorProvider.SetError(port, Strings.portRangeError);
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception)
            {
                errorProvider.SetError(port, Strings.portRangeError);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Keeps focus in the server name box while it is empty.
        /// </summary>
        private void machinename_Validating(object sender, CancelEventArgs e)
        {
            errorProvider.SetError(machinename, "");
            try
            {
                if (machinename.Text.Length == 0)
                {
                    errorProvider.SetError(machinename, Strings.hostnameEmptyError);
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Exits through Application.Exit, which still raises FormClosing, so settings are saved.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void menuItemCheckForUpdate_Click(object sender, EventArgs e)
        {
            this.checkForUpdates();
        }

        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            AboutForm form = new AboutForm();
            form.ShowDialog();
        }

        /// <summary>
        /// Native helpers: IsUserAnAdmin from shell32 and Windows error-code formatting from
        /// kernel32.
        /// </summary>
        internal static class Util
        {
            [System.Runtime.InteropServices.DllImport("shell32.dll", SetLastError = false)]
            static internal extern bool IsUserAnAdmin();
            [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            private static extern UInt32 FormatMessage(
                UInt32 dwFlags,
                IntPtr lpSource,
                UInt32 dwMessageId,
                UInt32 dwLanguageId,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] ref string lpBuffer,
                int nSize,
                IntPtr[] Arguments);
            [System.Runtime.InteropServices.DllImport("kernel32.dll")]
            static internal extern UInt32 GetLastError();
            /// <summary>
            /// Asks FormatMessage for the system text of a Windows error code. The combined flags
            /// are 0x1000 | 0x100 | 0x200 = 0x1300, with no insert arguments.
            /// </summary>
            static internal string GetErrorMessage(uint errorCode)
            {
                const int FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;
                const int FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;
                const int FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100;
                const int FormatMessageFlags = FORMAT_MESSAGE_FROM_SYSTEM |
                        FORMAT_MESSAGE_ALLOCATE_BUFFER | FORMAT_MESSAGE_IGNORE_INSERTS;
                IntPtr lpSource = new IntPtr();
                var msg = "";
                FormatMessage(FormatMessageFlags, lpSource, errorCode, 0, ref msg, 512, null);
                return msg;
            }
        }

        //
        // Generierter Designercode
        //
        #region Vom Windows Form-Designer generierter Code


        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer-generated layout. The grid does not generate its own columns. It is bound to
        /// the active, title, path and hidden uuid properties in that order, and users cannot add
        /// or delete rows directly. The designer also creates the service controller that the
        /// constructor may later set to null.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoSyncServiceConfigurator));
            this.receivefolders = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receiveFoldersDataSourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.buttonAddRow = new System.Windows.Forms.Button();
            this.buttonDeleteRow = new System.Windows.Forms.Button();
            this.buttonEditTitle = new System.Windows.Forms.Button();
            this.buttonChangeFolder = new System.Windows.Forms.Button();
            this.buttonSelectFolder = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCheckForUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.ignorePermissionSettings = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.port = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.machinename = new System.Windows.Forms.TextBox();
            this.chbUseRecordingDate = new System.Windows.Forms.CheckBox();
            this.groupBoxServiceProperties = new System.Windows.Forms.GroupBox();
            this.labelServiceStatusValue = new System.Windows.Forms.Label();
            this.labelServiceStatus = new System.Windows.Forms.Label();
            this.buttonStopService = new System.Windows.Forms.Button();
            this.buttonStartService = new System.Windows.Forms.Button();
            this.photoSyncServiceController = new System.ServiceProcess.ServiceController();
            ((System.ComponentModel.ISupportInitialize)(this.receivefolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.receiveFoldersDataSourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.mainMenu.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxServiceProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // receivefolders
            // 
            this.receivefolders.AllowUserToAddRows = false;
            this.receivefolders.AllowUserToDeleteRows = false;
            this.receivefolders.AutoGenerateColumns = false;
            this.receivefolders.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.receivefolders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.receivefolders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5});
            this.receivefolders.DataSource = this.receiveFoldersDataSourceBindingSource;
            this.receivefolders.Location = new System.Drawing.Point(15, 151);
            this.receivefolders.Name = "receivefolders";
            this.receivefolders.Size = new System.Drawing.Size(597, 119);
            this.receivefolders.TabIndex = 6;
            // 
            // dataGridViewCheckBoxColumn2
            // 
            this.dataGridViewCheckBoxColumn2.DataPropertyName = "active";
            this.dataGridViewCheckBoxColumn2.HeaderText = "active";
            this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "title";
            this.dataGridViewTextBoxColumn3.HeaderText = "title";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.DataPropertyName = "path";
            this.dataGridViewTextBoxColumn4.HeaderText = "path";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "uuid";
            this.dataGridViewTextBoxColumn5.HeaderText = "uuid";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // receiveFoldersDataSourceBindingSource
            // 
            this.receiveFoldersDataSourceBindingSource.DataSource = typeof(PhotoSyncServiceSettings.ReceiveFoldersDataSource);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(193, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Save received photos and videos here:";
            // 
            // buttonAddRow
            // 
            this.buttonAddRow.Location = new System.Drawing.Point(15, 276);
            this.buttonAddRow.Name = "buttonAddRow";
            this.buttonAddRow.Size = new System.Drawing.Size(75, 23);
            this.buttonAddRow.TabIndex = 7;
            this.buttonAddRow.Text = "Add";
            this.buttonAddRow.UseVisualStyleBackColor = true;
            this.buttonAddRow.Click += new System.EventHandler(this.buttonAddRow_Click);
            // 
            // buttonDeleteRow
            // 
            this.buttonDeleteRow.Location = new System.Drawing.Point(96, 276);
            this.buttonDeleteRow.Name = "buttonDeleteRow";
            this.buttonDeleteRow.Size = new System.Drawing.Size(75, 23);
            this.buttonDeleteRow.TabIndex = 8;
            this.buttonDeleteRow.Text = "Remove";
            this.buttonDeleteRow.UseVisualStyleBackColor = true;
            this.buttonDeleteRow.Click += new System.EventHandler(this.buttonDeleteRow_Click);
            // 
            // buttonEditTitle
            // 
            this.buttonEditTitle.Location = new System.Drawing.Point(178, 276);
            this.buttonEditTitle.Name = "buttonEditTitle";
            this.buttonEditTitle.Size = new System.Drawing.Size(75, 23);
            this.buttonEditTitle.TabIndex = 9;
            this.buttonEditTitle.Text = "Edit";
            this.buttonEditTitle.UseVisualStyleBackColor = true;
            this.buttonEditTitle.Click += new System.EventHandler(this.buttonEditTitle_Click);
            // 
            // buttonChangeFolder
            // 
            this.buttonChangeFolder.Location = new System.Drawing.Point(259, 276);
            this.buttonChangeFolder.Name = "buttonChangeFolder";
            this.buttonChangeFolder.Size = new System.Drawing.Size(110, 23);
            this.buttonChangeFolder.TabIndex = 10;
            this.buttonChangeFolder.Text = "Change folder...";
            this.buttonChangeFolder.UseVisualStyleBackColor = true;
            this.buttonChangeFolder.Click += new System.EventHandler(this.buttonChangeFolder_Click);
            // 
            // buttonSelectFolder
            // 
            this.buttonSelectFolder.Location = new System.Drawing.Point(375, 276);
            this.buttonSelectFolder.Name = "buttonSelectFolder";
            this.buttonSelectFolder.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectFolder.TabIndex = 11;
            this.buttonSelectFolder.Text = "Default";
            this.buttonSelectFolder.UseVisualStyleBackColor = true;
            this.buttonSelectFolder.Click += new System.EventHandler(this.buttonSelectFolder_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(624, 24);
            this.mainMenu.TabIndex = 13;
            this.mainMenu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemCheckForUpdate,
            this.toolStripMenuItem1,
            this.menuItemAbout,
            this.toolStripMenuItem2,
            this.menuItemQuit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // menuItemCheckForUpdate
            // 
            this.menuItemCheckForUpdate.Name = "menuItemCheckForUpdate";
            this.menuItemCheckForUpdate.Size = new System.Drawing.Size(174, 22);
            this.menuItemCheckForUpdate.Text = "Check for update...";
            this.menuItemCheckForUpdate.Click += new System.EventHandler(this.menuItemCheckForUpdate_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(171, 6);
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Name = "menuItemAbout";
            this.menuItemAbout.Size = new System.Drawing.Size(174, 22);
            this.menuItemAbout.Text = "About...";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(171, 6);
            // 
            // menuItemQuit
            // 
            this.menuItemQuit.Name = "menuItemQuit";
            this.menuItemQuit.Size = new System.Drawing.Size(174, 22);
            this.menuItemQuit.Text = "Quit";
            this.menuItemQuit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // ignorePermissionSettings
            // 
            this.ignorePermissionSettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ignorePermissionSettings.Location = new System.Drawing.Point(15, 319);
            this.ignorePermissionSettings.Name = "ignorePermissionSettings";
            this.ignorePermissionSettings.Size = new System.Drawing.Size(409, 17);
            this.ignorePermissionSettings.TabIndex = 14;
            this.ignorePermissionSettings.Text = "&Ignore permission settings on network shares";
            this.ignorePermissionSettings.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.port);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.machinename);
            this.groupBox1.Location = new System.Drawing.Point(16, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(596, 87);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Server properties";
            // 
            // port
            // 
            this.port.Location = new System.Drawing.Point(202, 52);
            this.port.Name = "port";
            this.port.Size = new System.Drawing.Size(75, 20);
            this.port.TabIndex = 4;
            this.port.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.port.Validating += new System.ComponentModel.CancelEventHandler(this.port_Validating);
            this.port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.port_KeyPress);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Server port:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Server name:";
            // 
            // machinename
            // 
            this.machinename.Location = new System.Drawing.Point(115, 22);
            this.machinename.Name = "machinename";
            this.machinename.Size = new System.Drawing.Size(162, 20);
            this.machinename.TabIndex = 2;
            this.machinename.Validating += new System.ComponentModel.CancelEventHandler(this.machinename_Validating);
            // 
            // chbUseRecordingDate
            // 
            this.chbUseRecordingDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chbUseRecordingDate.Location = new System.Drawing.Point(15, 342);
            this.chbUseRecordingDate.Name = "chbUseRecordingDate";
            this.chbUseRecordingDate.Size = new System.Drawing.Size(409, 17);
            this.chbUseRecordingDate.TabIndex = 15;
            this.chbUseRecordingDate.Text = "Use recording date as file modification date";
            this.chbUseRecordingDate.UseVisualStyleBackColor = true;
            // 
            // groupBoxServiceProperties
            // 
            this.groupBoxServiceProperties.Controls.Add(this.labelServiceStatusValue);
            this.groupBoxServiceProperties.Controls.Add(this.labelServiceStatus);
            this.groupBoxServiceProperties.Controls.Add(this.buttonStopService);
            this.groupBoxServiceProperties.Controls.Add(this.buttonStartService);
            this.groupBoxServiceProperties.Location = new System.Drawing.Point(12, 377);
            this.groupBoxServiceProperties.Name = "groupBoxServiceProperties";
            this.groupBoxServiceProperties.Size = new System.Drawing.Size(600, 89);
            this.groupBoxServiceProperties.TabIndex = 20;
            this.groupBoxServiceProperties.TabStop = false;
            this.groupBoxServiceProperties.Text = "Service properties";
            // 
            // labelServiceStatusValue
            // 
            this.labelServiceStatusValue.Location = new System.Drawing.Point(136, 27);
            this.labelServiceStatusValue.Name = "labelServiceStatusValue";
            this.labelServiceStatusValue.Size = new System.Drawing.Size(136, 13);
            this.labelServiceStatusValue.TabIndex = 23;
            this.labelServiceStatusValue.Text = "Not found";
            // 
            // labelServiceStatus
            // 
            this.labelServiceStatus.Location = new System.Drawing.Point(18, 27);
            this.labelServiceStatus.Name = "labelServiceStatus";
            this.labelServiceStatus.Size = new System.Drawing.Size(112, 13);
            this.labelServiceStatus.TabIndex = 22;
            this.labelServiceStatus.Text = "Status:";
            // 
            // buttonStopService
            // 
            this.buttonStopService.Location = new System.Drawing.Point(137, 53);
            this.buttonStopService.Name = "buttonStopService";
            this.buttonStopService.Size = new System.Drawing.Size(109, 23);
            this.buttonStopService.TabIndex = 21;
            this.buttonStopService.Text = "Stop Service";
            this.buttonStopService.UseVisualStyleBackColor = true;
            this.buttonStopService.Click += new System.EventHandler(this.buttonStopService_Click);
            // 
            // buttonStartService
            // 
            this.buttonStartService.Location = new System.Drawing.Point(21, 53);
            this.buttonStartService.Name = "buttonStartService";
            this.buttonStartService.Size = new System.Drawing.Size(110, 23);
            this.buttonStartService.TabIndex = 20;
            this.buttonStartService.Text = "Start Service";
            this.buttonStartService.UseVisualStyleBackColor = true;
            this.buttonStartService.Click += new System.EventHandler(this.buttonStartService_Click);
            // 
            // photoSyncServiceController
            // 
            this.photoSyncServiceController.ServiceName = "PhotoSync Service";
            // 
            // PhotoSyncServiceConfigurator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 478);
            this.Controls.Add(this.groupBoxServiceProperties);
            this.Controls.Add(this.chbUseRecordingDate);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ignorePermissionSettings);
            this.Controls.Add(this.buttonSelectFolder);
            this.Controls.Add(this.buttonChangeFolder);
            this.Controls.Add(this.buttonEditTitle);
            this.Controls.Add(this.buttonDeleteRow);
            this.Controls.Add(this.buttonAddRow);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.receivefolders);
            this.Controls.Add(this.mainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenu;
            this.MaximizeBox = false;
            this.Name = "PhotoSyncServiceConfigurator";
            this.Text = "PhotoSync Service Configurator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PhotoSyncServiceConfigurator_FormClosing);
            this.Load += new System.EventHandler(this.PhotoSyncServiceConfigurator_Load);
            ((System.ComponentModel.ISupportInitialize)(this.receivefolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.receiveFoldersDataSourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxServiceProperties.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        /// <summary>
        /// The folder grid bound to receiveFoldersDataSourceBindingSource. Its column order is
        /// relied on by index in initReceiveGridView and the click handlers.
        /// </summary>
        private DataGridView receivefolders;
        private Label label2;
        private Button buttonAddRow;
        private Button buttonDeleteRow;
        private Button buttonEditTitle;
        private Button buttonChangeFolder;
        private Button buttonSelectFolder;
        private DataGridViewCheckBoxColumn activeDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn titleDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn pathDataGridViewTextBoxColumn;
        /// <summary>
        /// Its DataSource is replaced with the stored ReceiveFoldersDataSource in
        /// loadFormValuesFromDefaults. Every handler casts it back to that type.
        /// </summary>
        private BindingSource receiveFoldersDataSourceBindingSource;
        /// <summary>
        /// Shows the port and server name validation messages next to their text boxes.
        /// </summary>
        private ErrorProvider errorProvider;
        private MenuStrip mainMenu;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem menuItemQuit;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem menuItemAbout;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem menuItemCheckForUpdate;
        private CheckBox ignorePermissionSettings;
        private GroupBox groupBox1;
        /// <summary>
        /// Its text is checked on Validating and checked again and converted in saveSettings.
        /// </summary>
        private TextBox port;
        private Label label3;
        private Label label1;
        private TextBox machinename;
        private CheckBox chbUseRecordingDate;
        private DataGridViewTextBoxColumn uuidDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private GroupBox groupBoxServiceProperties;
        /// <summary>
        /// Written by the constructor and by serviceStatus through Invoke.
        /// </summary>
        private Label labelServiceStatusValue;
        private Label labelServiceStatus;
        private Button buttonStartService;
        private Button buttonStopService;

    }
}
