// Stand-in for the KFS disk library: the logical volumes are the NTFS image files found in the
// folder that the environment variable UNDOIT_VOLUMES names.
using System;
using System.Collections.Generic;
using System.IO;
using KFS.FileSystems;
using KFS.FileSystems.NTFS;

namespace KFS.Disks
{
    /// <summary>
    /// A logical volume. Its file system is null where the image holds no readable NTFS.
    /// </summary>
    public class Disk : IFileSystemStore
    {
        private readonly string _name;

        public Disk(string deviceID, string imagePath)
        {
            DeviceID = deviceID;
            _name = Path.GetFileNameWithoutExtension(imagePath);
            FS = FileSystemNTFS.TryOpen(imagePath, deviceID);
        }

        public IFileSystem FS { get; private set; }

        public string DeviceID { get; private set; }

        public override string ToString()
        {
            return string.Format("{0} {1} ({2})", DeviceID, _name, FS == null ? "RAW" : "NTFS");
        }
    }

    public static class DiskLoader
    {
        /// <summary>
        /// Every image in the UNDOIT_VOLUMES folder, lettered C:, D:, ... in name order. Unset or
        /// empty, there are no volumes.
        /// </summary>
        public static List<Disk> LoadLogicalVolumes()
        {
            var disks = new List<Disk>();
            string folder = Environment.GetEnvironmentVariable("UNDOIT_VOLUMES");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return disks;
            }
            string[] images = Directory.GetFiles(folder);
            Array.Sort(images, StringComparer.Ordinal);
            foreach (string image in images)
            {
                disks.Add(new Disk((char)('C' + disks.Count) + ":", image));
            }
            return disks;
        }
    }
}
