using System.ComponentModel;
using System.Linq;

namespace PhotoSyncServiceSettings
{
    // The receive folders, as the window's grid binds them.
    public class ReceiveFoldersDataSource : BindingList<ReceiveFolder>
    {
        public ReceiveFolder getActiveFolder()
        {
            return this.FirstOrDefault(folder => folder.active);
        }
    }
}
