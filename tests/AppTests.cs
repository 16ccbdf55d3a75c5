extern alias app;

using System;
using System.IO;
using System.Linq;
using System.Threading;
using KFS.Disks;
using KFS.FileSystems;
using Xunit;
using FileSavingQueue = app::UndoIt.FileSavingQueue;
using Security = app::UndoIt.Security;

namespace UndoIt.Tests
{
    /// <summary>
    /// The parts of the WPF program that run without WPF.
    /// </summary>
    public class AppTests
    {
        [Fact]
        public void RegisterRefusesAWrongSerialNumber()
        {
            var security = new Security();
            string licenseKey = security.CreateLicenseKey(string.Format("{0}_{1}_{2}", "UNDOIT", 1, "USER@MAIL.EXAMPLE"));
            Assert.False(security.CompareSerialNumber("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE", licenseKey));
            Assert.False(security.CompareSerialNumber("", licenseKey));
        }

        [Fact]
        public void FileSavingQueueTakesEachPathAtOnceAndWritesItsBytes()
        {
            Ui.UseVolumes(1);
            IFileSystem fs = ((IFileSystemStore)DiskLoader.LoadLogicalVolumes().Single()).FS;
            IFileSystemNode[] found = Enumerable.Range(0, (int)fs.RecordCount)
                .Select(record => fs.GetDeletedFile((ulong)record)).Where(file => file != null)
                .Select(file => file.GetFileSystemNode()).ToArray();
            IFileSystemNode report = found.Single(node => node.Name == "report.doc");
            IFileSystemNode todo = found.Single(node => node.Name == "todo.txt");
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);

            var queue = new FileSavingQueue();
            var held = new HeldNode();
            queue.Push(Path.Combine(folder, "held"), held);
            queue.Push(Path.Combine(folder, "report.doc"), report);
            queue.Push(Path.Combine(folder, "todo.txt"), todo);
            // The queue is still writing the held file, yet the paths behind it are taken.
            Assert.True(File.Exists(Path.Combine(folder, "report.doc")));
            Assert.True(File.Exists(Path.Combine(folder, "todo.txt")));
            held.Release.Set();
            Ui.Pump(() => new FileInfo(Path.Combine(folder, "todo.txt")).Length == (long)todo.Size, 10000);

            Assert.Equal(Ui.Deleted["\\Docs\\report.doc"], File.ReadAllBytes(Path.Combine(folder, "report.doc")));
            Assert.Equal(Ui.Deleted["\\todo.txt"], File.ReadAllBytes(Path.Combine(folder, "todo.txt")));
        }

        /// <summary>
        /// A found file whose bytes are held back until Release is set.
        /// </summary>
        private class HeldNode : IFileSystemNode
        {
            public readonly ManualResetEvent Release = new ManualResetEvent(false);

            public string Name { get { return "held"; } }
            public string Path { get { return "C:\\held"; } }
            public ulong Size { get { return 1; } }
            public ulong StreamLength { get { return 1; } }

            public byte[] GetBytes(ulong offset, ulong length)
            {
                Release.WaitOne();
                return new byte[length];
            }
        }
    }
}
