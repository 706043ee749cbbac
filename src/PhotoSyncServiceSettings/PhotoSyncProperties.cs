/*
 * Reads and writes the service's settings in the registry. Single values are named values under
 * one key. The receive folders are numbered subkeys 0, 1, 2 and so on, each holding uuid, title,
 * path and an active flag. Getters go through getValue, so the first read of a missing value also
 * stores its default. The folder list is read from the registry once per instance and then served
 * from a cache that setReceiveFolders replaces, so a fresh instance is needed to see what another
 * instance wrote.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace PhotoSyncServiceSettings
{
    // The service's machine-wide settings, kept in the registry under HKEY_LOCAL_MACHINE.
    public class PhotoSyncProperties
    {
        public const string PROP_MACHINE_NAME = "MachineName";
        public const string PROP_PORT = "Port";
        public const string PROP_IGNORE_PERMISSION_SETTINGS = "IgnorePermissionSettings";
        public const string PROP_USE_RECORDING_DATE_AS_MODIFICATION_DATE = "UseRecordingDateAsModificationDate";

        private const string SETTINGS_KEY = @"SOFTWARE\PhotoSync";
        /// <summary>
        /// The static Registry.GetValue and SetValue need the full path with its hive name, while
        /// OpenSubKey and CreateSubKey on Registry.LocalMachine take the path relative to that
        /// hive.
        /// </summary>
        private const string SETTINGS_PATH = @"HKEY_LOCAL_MACHINE\" + SETTINGS_KEY;
        private const string RECEIVE_FOLDERS_KEY = SETTINGS_KEY + @"\ReceiveFolders";

        public static readonly PhotoSyncProperties Instance = new PhotoSyncProperties();

        private ReceiveFoldersDataSource folders;

        public string machineName()
        {
            return getStringValue(PROP_MACHINE_NAME, Environment.MachineName);
        }

        public int port()
        {
            return getInt32Value(PROP_PORT, 35722);
        }

        public bool getIgnorePermissionSettings()
        {
            // Flags are DWords: any nonzero value reads as true, and setBooleanValue writes 1 or
            // 0.
            return getInt32Value(PROP_IGNORE_PERMISSION_SETTINGS, 0) != 0;
        }

        public bool getUseRecordingDate()
        {
            return getInt32Value(PROP_USE_RECORDING_DATE_AS_MODIFICATION_DATE, 0) != 0;
        }

        // Loaded once: the window edits this very list, and reads it back through here.
        public ReceiveFoldersDataSource receiveFolders()
        {
            if (folders == null)
            {
                folders = new ReceiveFoldersDataSource();
                // Subkeys are read in index order until the first missing one, so a gap ends the
                // list: with subkeys 0, 1 and 3, only two folders load.
                for (int i = 0; ; i++)
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RECEIVE_FOLDERS_KEY + @"\" + i))
                    {
                        if (key == null)
                        {
                            break;
                        }
                        ReceiveFolder folder = new ReceiveFolder();
                        folder.uuid = (string)key.GetValue("uuid");
                        folder.title = (string)key.GetValue("title");
                        folder.path = (string)key.GetValue("path");
                        folder.active = (int)key.GetValue("active", 0) != 0;
                        folders.Add(folder);
                    }
                }
                // An empty store yields one active folder, the user's Pictures folder titled by
                // its last path segment; it is not written back here.
                if (folders.Count == 0)
                {
                    ReceiveFolder pictures = new ReceiveFolder();
                    pictures.path = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                    pictures.title = Path.GetFileName(pictures.path);
                    pictures.active = true;
                    folders.Add(pictures);
                }
            }
            return folders;
        }

        public void setReceiveFolders(ReceiveFoldersDataSource receiveFolders)
        {
            // Deleting the whole tree first removes subkeys beyond the new count, e.g. three
            // stored and two given leaves no subkey 2; false keeps a missing tree from throwing.
            Registry.LocalMachine.DeleteSubKeyTree(RECEIVE_FOLDERS_KEY, false);
            for (int i = 0; i < receiveFolders.Count; i++)
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RECEIVE_FOLDERS_KEY + @"\" + i))
                {
                    key.SetValue("uuid", receiveFolders[i].uuid);
                    key.SetValue("title", receiveFolders[i].title);
                    key.SetValue("path", receiveFolders[i].path);
                    key.SetValue("active", receiveFolders[i].active ? 1 : 0, RegistryValueKind.DWord);
                }
            }
            folders = receiveFolders;
        }

        public string getStringValue(string name, string defaultValue)
        {
            return (string)getValue(name, defaultValue, RegistryValueKind.String);
        }

        public void setStringValue(string name, string value)
        {
            Registry.SetValue(SETTINGS_PATH, name, value);
        }

        public int getInt32Value(string name, int defaultValue)
        {
            // The cast needs a stored DWord; the boxed int default passes as well.
            return (int)getValue(name, defaultValue, RegistryValueKind.DWord);
        }

        public void setInt32Value(string name, int value)
        {
            Registry.SetValue(SETTINGS_PATH, name, value, RegistryValueKind.DWord);
        }

        // A value not stored yet is stored with its default: the window saves only what differs from it.
        private object getValue(string name, object defaultValue, RegistryValueKind kind)
        {
            // Registry.GetValue yields null for a missing key as well as a missing value, and
            // Registry.SetValue creates the key, so the first read on an empty store creates it.
            object value = Registry.GetValue(SETTINGS_PATH, name, null);
            if (value == null)
            {
                Registry.SetValue(SETTINGS_PATH, name, defaultValue, kind);
                value = defaultValue;
            }
            return value;
        }

        public void setBooleanValue(string name, bool value)
        {
            setInt32Value(name, value ? 1 : 0);
        }
    }
}
