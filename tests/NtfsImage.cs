using System;
using System.Collections.Generic;
using System.IO;
using DiscUtils;
using DiscUtils.Ntfs;

namespace UndoIt.Tests
{
    /// <summary>
    /// Makes an NTFS image that holds live files and files deleted the way Windows deletes them:
    /// the MFT record stays, with its in-use bit cleared, and its clusters are free again.
    /// stubs/volumes/ was made with it.
    /// </summary>
    public static class NtfsImage
    {
        public const long Size = 8 * 1024 * 1024;

        /// <summary>
        /// Paths are such as \Docs\report.doc. The live file named by reuse is written after the
        /// deletions, so it takes the clusters that the deleted files freed.
        /// </summary>
        public static void Create(string imagePath, IDictionary<string, byte[]> live, IDictionary<string, byte[]> deleted, KeyValuePair<string, byte[]>? reuse = null)
        {
            var records = new Dictionary<long, byte[]>();
            using (var image = new FileStream(imagePath, FileMode.Create, FileAccess.ReadWrite))
            {
                var ids = new List<long>();
                using (var ntfs = NtfsFileSystem.Format(image, "UNDOIT", Geometry.FromCapacity(Size), 0, Size / 512))
                {
                    foreach (var file in live) Write(ntfs, file.Key, file.Value);
                    foreach (var file in deleted) Write(ntfs, file.Key, file.Value);
                    // The reusing file gets its record now, so that it won't take a deleted one.
                    if (reuse.HasValue) Write(ntfs, reuse.Value.Key, new byte[0]);
                    foreach (var file in deleted) ids.Add(ntfs.GetFileId(file.Key) & 0xFFFFFFFFFFFF);
                }
                long mftOffset = MftOffset(image);
                foreach (long id in ids) records[id] = ReadAt(image, mftOffset + id * 1024, 1024);
                using (var ntfs = new NtfsFileSystem(image))
                {
                    foreach (var file in deleted) ntfs.DeleteFile(file.Key);
                    if (reuse.HasValue) Write(ntfs, reuse.Value.Key, reuse.Value.Value);
                }
                foreach (var record in records)
                {
                    record.Value[0x16] &= 0xFE;
                    ClearFileNameSizes(record.Value);
                    image.Position = mftOffset + record.Key * 1024;
                    image.Write(record.Value, 0, record.Value.Length);
                }
            }
        }

        private static void Write(NtfsFileSystem ntfs, string path, byte[] data)
        {
            string folder = path.Substring(0, path.LastIndexOf('\\'));
            if (folder.Length > 0) ntfs.CreateDirectory(folder);
            using (var stream = ntfs.OpenFile(path, FileMode.Create, FileAccess.ReadWrite))
            {
                stream.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Windows doesn't keep the sizes in a file's own $FILE_NAME up to date; they are often 0.
        /// </summary>
        private static void ClearFileNameSizes(byte[] record)
        {
            for (int at = BitConverter.ToUInt16(record, 0x14); BitConverter.ToUInt32(record, at) != 0xFFFFFFFF; at += BitConverter.ToInt32(record, at + 4))
            {
                if (BitConverter.ToUInt32(record, at) == 0x30)
                {
                    Array.Clear(record, at + BitConverter.ToUInt16(record, at + 0x14) + 0x28, 16);
                }
            }
        }

        private static long MftOffset(Stream image)
        {
            byte[] boot = ReadAt(image, 0, 512);
            long clusterSize = BitConverter.ToUInt16(boot, 0x0B) * (long)boot[0x0D];
            return BitConverter.ToInt64(boot, 0x30) * clusterSize;
        }

        private static byte[] ReadAt(Stream image, long offset, int length)
        {
            var buffer = new byte[length];
            image.Position = offset;
            image.Read(buffer, 0, length);
            return buffer;
        }
    }
}
