extern alias app;

using System;
using System.IO;
using System.Linq;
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
        public void FileSavingQueueWritesAFoundFileWithItsBytes()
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
            queue.Push(Path.Combine(folder, "report.doc"), report);
            queue.Push(Path.Combine(folder, "todo.txt"), todo);
            Ui.Pump(() => File.Exists(Path.Combine(folder, "todo.txt")) && new FileInfo(Path.Combine(folder, "todo.txt")).Length == (long)todo.Size, 10000);

            Assert.Equal(Ui.Deleted["\\Docs\\report.doc"], File.ReadAllBytes(Path.Combine(folder, "report.doc")));
            Assert.Equal(Ui.Deleted["\\todo.txt"], File.ReadAllBytes(Path.Combine(folder, "todo.txt")));
        }
    }
}
