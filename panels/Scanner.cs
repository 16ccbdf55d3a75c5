using System;
using System.Threading;
using KFS.ExtData;
using KFS.FileSystems;
using KFS.Util;

namespace KickassUndelete
{
    /// <summary>
    /// Scans one file system for deleted files on a thread of its own. The statics are read when
    /// a scan starts: NodePath limits it to a folder, FileType to a type and FileName to a name.
    /// </summary>
    public class Scanner
    {
        public static string FileType, FileName, NodePath;

        private readonly IFileSystem _fileSystem;
        private volatile bool _stop;
        private Thread _thread;

        public event Action ScanStarted;
        public event Action<INodeMetadata> FileFound;
        /// <summary>
        /// The share of the records walked, from 0 to 1.
        /// </summary>
        public event Action<double> ProgressChanged;
        /// <summary>
        /// Raised when a scan has walked every record; not when it was stopped.
        /// </summary>
        public event Action ScanFinished;

        public Scanner(string diskName, IFileSystem fileSystem)
        {
            _fileSystem = fileSystem;
        }

        public void StartScan()
        {
            Start(file => true);
        }

        public void StartScanType()
        {
            string type = FileType;
            Start(file => Extension.Matches(file.Name, type));
        }

        public void StartScanName()
        {
            string name = FileName ?? "";
            Start(file => file.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        public void StopScan()
        {
            _stop = true;
        }

        private void Start(Func<INodeMetadata, bool> wanted)
        {
            StopScan();
            _thread?.Join();
            _stop = false;
            string folder = NodePath;
            _thread = new Thread(() => Scan(wanted, folder)) { IsBackground = true };
            _thread.Start();
        }

        private void Scan(Func<INodeMetadata, bool> wanted, string folder)
        {
            ScanStarted?.Invoke();
            ulong total = _fileSystem.RecordCount;
            for (ulong record = 0; record < total; record++)
            {
                if (_stop) return;
                INodeMetadata file = _fileSystem.GetDeletedFile(record);
                if (file != null && PathUtil.IsUnder(file.GetFileSystemNode().Path, folder) && wanted(file))
                {
                    FileFound?.Invoke(file);
                }
                ProgressChanged?.Invoke((record + 1) / (double)total);
            }
            ScanFinished?.Invoke();
        }
    }
}
