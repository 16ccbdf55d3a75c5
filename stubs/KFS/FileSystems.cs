// Stand-in for the KFS disk library: the file system types that the scanners and pages use.
using System;
using KFS.DataStream;

namespace KFS.FileSystems
{
    public interface IFileSystemStore
    {
        IFileSystem FS { get; }
        string DeviceID { get; }
    }

    /// <summary>
    /// A file system walked record by record, so that a scan can count its progress.
    /// </summary>
    public interface IFileSystem
    {
        ulong RecordCount { get; }

        /// <summary>
        /// The deleted file that the record holds, or null where it holds none.
        /// </summary>
        INodeMetadata GetDeletedFile(ulong record);
    }

    public interface INodeMetadata
    {
        string Name { get; }
        DateTime LastModified { get; }
        FileRecoveryStatus ChanceOfRecovery { get; }
        bool IsDriveChecked { get; set; }
        IFileSystemNode GetFileSystemNode();
    }

    /// <summary>
    /// A found file: its full path, such as C:\Docs\report.doc, and its data.
    /// </summary>
    public interface IFileSystemNode : IDataStream
    {
        string Name { get; }
        string Path { get; }
        ulong Size { get; }
    }

    public enum FileRecoveryStatus
    {
        Unknown,
        Resident,
        Recoverable,
        MaybeOverwritten,
        PartiallyOverwritten,
        Overwritten
    }
}
