// Stand-in for the KFS disk library: an NTFS volume read through DiscUtils. Deleted files are the
// MFT records that are not in use and still hold a file name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DiscUtils.Ntfs;
using DiscUtils.Ntfs.Internals;
using KFS.DataStream;
using FileNameAttribute = DiscUtils.Ntfs.Internals.FileNameAttribute;

namespace KFS.FileSystems.NTFS
{
    public class FileSystemNTFS : IFileSystem
    {
        private readonly NtfsFileSystem _ntfs;
        private readonly MasterFileTable _mft;
        private readonly string _drive;

        private FileSystemNTFS(Stream image, string drive)
        {
            _ntfs = new NtfsFileSystem(image);
            _mft = _ntfs.GetMasterFileTable();
            _drive = drive;
            var boot = new byte[512];
            image.Position = 0;
            image.Read(boot, 0, boot.Length);
            BytesPerSector = BitConverter.ToUInt16(boot, 0x0B);
            long recordSize = (sbyte)boot[0x40] < 0 ? 1L << -(sbyte)boot[0x40] : boot[0x40] * _ntfs.ClusterSize;
            SectorsPerMFTRecord = (int)(recordSize / BytesPerSector);
            MFT = new StreamDataStream(_ntfs.OpenFile("$MFT", FileMode.Open, FileAccess.Read));
        }

        /// <summary>
        /// The file system of an image, or null where it holds no readable NTFS.
        /// </summary>
        public static FileSystemNTFS TryOpen(string imagePath, string drive)
        {
            Stream image = null;
            try
            {
                image = new FileStream(imagePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                return NtfsFileSystem.Detect(image) ? new FileSystemNTFS(image, drive) : null;
            }
            catch (Exception)
            {
                image?.Dispose();
                return null;
            }
        }

        public IDataStream MFT { get; private set; }
        public int SectorsPerMFTRecord { get; private set; }
        public int BytesPerSector { get; private set; }

        public ulong RecordCount
        {
            get { return MFT.StreamLength / (ulong)(SectorsPerMFTRecord * BytesPerSector); }
        }

        public INodeMetadata GetDeletedFile(ulong record)
        {
            lock (_ntfs)
            {
                MasterFileTableEntry entry;
                FileNameAttribute name;
                try
                {
                    // A record that was never used holds no attributes and throws here.
                    entry = _mft[(long)record];
                    if ((entry.Flags & (MasterFileTableEntryFlags.InUse | MasterFileTableEntryFlags.IsDirectory)) != 0)
                    {
                        return null;
                    }
                    name = GetName(entry);
                }
                catch (Exception)
                {
                    return null;
                }
                if (name == null)
                {
                    return null;
                }
                GenericAttribute data = entry.Attributes.FirstOrDefault(a => a.AttributeType == AttributeType.Data && string.IsNullOrEmpty(a.Name));
                return new DeletedFile(this, name, data, GetPath(name), GetChance(entry, data));
            }
        }

        private static FileNameAttribute GetName(MasterFileTableEntry entry)
        {
            // A file can hold a short DOS name beside its long one; the long one is its name.
            return entry.Attributes.OfType<FileNameAttribute>()
                .OrderBy(n => n.FileNameNamespace == NtfsNamespace.Dos ? 1 : 0)
                .FirstOrDefault();
        }

        private string GetPath(FileNameAttribute name)
        {
            var parts = new List<string> { name.FileName };
            long parent = name.ParentDirectory.RecordIndex;
            while (parent != MasterFileTable.RootDirectoryIndex && parts.Count < 256)
            {
                FileNameAttribute parentName;
                try
                {
                    parentName = GetName(_mft[parent]);
                }
                catch (Exception)
                {
                    break;
                }
                if (parentName == null) break;
                parts.Insert(0, parentName.FileName);
                parent = parentName.ParentDirectory.RecordIndex;
            }
            return _drive + "\\" + string.Join("\\", parts);
        }

        /// <summary>
        /// Resident data is safe in the record. Otherwise the data's clusters are tested against
        /// the volume's bitmap: all free, some in use or all in use again.
        /// </summary>
        private FileRecoveryStatus GetChance(MasterFileTableEntry entry, GenericAttribute data)
        {
            if (data == null) return FileRecoveryStatus.Unknown;
            if (data.IsResident) return FileRecoveryStatus.Resident;
            long total = 0, inUse = 0;
            foreach (var range in entry.GetClusters(data))
            {
                for (long cluster = range.Offset; cluster < range.Offset + range.Count; cluster++)
                {
                    total++;
                    if (_ntfs.IsClusterInUse(cluster)) inUse++;
                }
            }
            if (inUse == 0) return FileRecoveryStatus.Recoverable;
            return inUse == total ? FileRecoveryStatus.Overwritten : FileRecoveryStatus.PartiallyOverwritten;
        }

        internal byte[] Read(GenericAttribute data, ulong offset, ulong length)
        {
            lock (_ntfs)
            {
                var buffer = new byte[length];
                if (data != null && length > 0)
                {
                    data.Content.Read((long)offset, buffer, 0, (int)length);
                }
                return buffer;
            }
        }
    }

    /// <summary>
    /// A deleted file found in the MFT: its metadata and its node at once.
    /// </summary>
    public class DeletedFile : INodeMetadata, IFileSystemNode
    {
        private readonly FileSystemNTFS _fs;
        private readonly GenericAttribute _data;

        internal DeletedFile(FileSystemNTFS fs, FileNameAttribute name, GenericAttribute data, string path, FileRecoveryStatus chance)
        {
            _fs = fs;
            _data = data;
            Name = name.FileName;
            LastModified = name.ModificationTime.ToLocalTime();
            // Windows doesn't keep the size in a file's own $FILE_NAME up to date; its data's is.
            Size = data != null ? (ulong)data.ContentLength : (ulong)name.RealSize;
            Path = path;
            ChanceOfRecovery = chance;
        }

        public string Name { get; private set; }
        public DateTime LastModified { get; private set; }
        public FileRecoveryStatus ChanceOfRecovery { get; private set; }
        public bool IsDriveChecked { get; set; }
        public string Path { get; private set; }
        public ulong Size { get; private set; }

        public ulong StreamLength
        {
            get { return Size; }
        }

        public IFileSystemNode GetFileSystemNode()
        {
            return this;
        }

        public byte[] GetBytes(ulong offset, ulong length)
        {
            return _fs.Read(_data, offset, length);
        }
    }
}
