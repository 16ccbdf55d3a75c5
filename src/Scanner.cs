using KFS.FileSystems;
using System;
using System.Threading;

namespace UndoIt
{
    /// <summary>
    /// Scans one drive's records for deleted files on a thread of its own. Each record walked
    /// counts in App.totalFilesScanned and each deleted file found goes into App.iNodeMetadataList.
    /// </summary>
    public class Scanner
    {
        public delegate void FileScannedDelegate(INodeMetadata _nodeMetadata);
        public delegate void ProgressScannedDelegate();

        public event FileScannedDelegate fileScannedDelegate;
        public event ProgressScannedDelegate progressScannedDelegate;
        /// <summary>
        /// Raised when every record has been walked; not after CancelScan.
        /// </summary>
        public event EventHandler ScanFinished;

        public bool isDriveChecked;
        public ulong TotalFileCanScan { get; set; }

        private readonly IFileSystem fileSystem;
        private volatile bool isCancelled;

        public Scanner(IFileSystem _fileSystem)
        {
            fileSystem = _fileSystem;
        }

        public void StartScan()
        {
            isCancelled = false;
            new Thread(Scan) { IsBackground = true }.Start();
        }

        public void CancelScan()
        {
            isCancelled = true;
        }

        private void Scan()
        {
            for (ulong record = 0; record < TotalFileCanScan; record++)
            {
                if (isCancelled)
                {
                    return;
                }
                INodeMetadata nodeMetadata = fileSystem.GetDeletedFile(record);
                if (nodeMetadata != null)
                {
                    nodeMetadata.IsDriveChecked = isDriveChecked;
                    lock (App.iNodeMetadataList)
                    {
                        App.iNodeMetadataList.Add(nodeMetadata);
                    }
                    fileScannedDelegate?.Invoke(nodeMetadata);
                }
                App.totalFilesScanned++;
                /* Report every 256 records and at the end */
                if (record % 256 == 255 || record + 1 == TotalFileCanScan)
                {
                    progressScannedDelegate?.Invoke();
                }
            }
            ScanFinished?.Invoke(this, EventArgs.Empty);
        }
    }
}
