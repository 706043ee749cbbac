using System;

namespace PhotoSyncServiceSettings
{
    // One folder the service saves received photos and videos to; the active one is the default.
    public class ReceiveFolder
    {
        public bool active { get; set; }
        public string title { get; set; }
        public string path { get; set; }
        public string uuid { get; set; } = Guid.NewGuid().ToString();
    }
}
