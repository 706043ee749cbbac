// Stand-in for the FolderSelect library's FolderSelectDialog, which no package registry serves:
// a folder picker on WinForms' own FolderBrowserDialog, with only the members the configurator calls.
using System;
using System.Windows.Forms;

namespace FolderSelect
{
    public class FolderSelectDialog
    {
        public string Title { get; set; }
        public string InitialDirectory { get; set; }
        public string FileName { get; private set; }

        // True when the user chose a folder; FileName is then its path.
        public bool ShowDialog(IntPtr hWndOwner)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = Title;
                dialog.SelectedPath = InitialDirectory;
                if (dialog.ShowDialog(NativeWindow.FromHandle(hWndOwner)) != DialogResult.OK)
                {
                    return false;
                }
                FileName = dialog.SelectedPath;
                return true;
            }
        }
    }
}
