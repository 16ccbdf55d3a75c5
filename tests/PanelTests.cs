/*
 * Drives the undelete panels as a user would, against NTFS images that hold eight deleted files,
 * and checks what each scan lists, the texts shown, the layout and recovery. Each test first
 * points the program at a set of images with Ui.UseVolumes and hosts a panel in a form. It then
 * clicks the scan button through a private field and pumps messages until the button's Tag reads
 * "0", which the tests take as the end of a scan. Private fields are read and set by name, so
 * renaming a field in a panel breaks these tests.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using UndoIt.Example;
using UndoIt.Properties;
using Xunit;

namespace UndoIt.Tests
{
    public class PanelTests
    {
        private static readonly string[] AllDeleted = { "budget.xls", "letter.doc", "manual.pdf", "old.txt", "photo.jpg", "report.doc", "Song.MP3", "todo.txt" };

        private static void Scan(Control panel, string button)
        {
            Ui.Get<Button>(panel, button).PerformClick();
            // Pump gives up after its 30-second default, so a scan that never sets Tag back to "0"
            // shows up as a failed assertion afterwards, not as a hang.
            Ui.Pump(() => (string)Ui.Get<Button>(panel, button).Tag == "0");
        }

        /// <summary>
        /// Sets the fields as Browse sets them for the folder, with all-disks mode off.
        /// </summary>
        private static void Browse(Control panel, string path)
        {
            Ui.Get<CheckBox>(panel, "cbscan").Checked = false;
            // For D:\Docs, disk gets "D:\", name and the text box get "Docs", and link gets the
            // full path.
            Ui.Set(panel, "disk", path.Substring(0, 3));
            Ui.Set(panel, "name", Path.GetFileName(path));
            Ui.Set(panel, "link", path);
            Ui.Get<TextBox>(panel, "tbfolderbr").Text = Path.GetFileName(path);
        }

        [Fact]
        public void ExampleShowsTheThreePanelsWithTheVolumesInTheChosenLanguage()
        {
            Ui.UseVolumes(1);
            try
            {
                using (Form window = Program.CreateWindow("fr-FR"))
                {
                    window.Show();
                    foreach (TabPage page in window.Controls.OfType<TabControl>().Single().TabPages)
                    {
                        // Selecting the tab control, then the page, then pumping for 300 ms lets
                        // the page lay out before its tree and bounds are checked. With one
                        // volume, the tree lists only C:\.
                        page.Parent.Select();
                        ((TabControl)page.Parent).SelectedTab = page;
                        Ui.Pump(() => false, 300);
                        TreeView tree = Ui.All<TreeView>(page).Single();
                        Assert.Equal(new[] { "C:\\" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
                        Assert.True(page.ClientRectangle.Contains(page.Controls[0].Bounds));
                    }

                    FrmFileName panel = FrmFileName.Instance;
                    Assert.Equal("Analyser", Ui.Get<Button>(panel, "btnScanAll").Text);
                    Ui.Get<TextBoxX>(panel, "tbFilter").Text = "todo";
                    Scan(panel, "btnScanAll");
                    Assert.Equal("Terminé", Ui.Get<Label>(panel, "lbfilename").Text);
                    ListViewItem item = Ui.Items(panel).Single();
                    Assert.Equal("Excellente", item.SubItems[4].Text);
                    Assert.Equal("Nom", item.ListView.Columns[0].Text);
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the English texts that the other tests
                // assert, such as "Finished", hold whatever language this test left in the
                // setting.
                Settings.Default.language = "en-US";
            }
        }

        [Fact]
        public void ShowAllScansEveryCheckedVolumeAndFinishes()
        {
            // C: has no file system, and the scan passes it over.
            Ui.UseVolumes(1, unreadable: true);
            var panel = new FrmShowAllcs();
            using (Ui.Show(panel))
            {
                Scan(panel, "button2");
                Assert.Equal(AllDeleted.OrderBy(name => name), Ui.Listed(panel));
                Assert.Equal("Scan", Ui.Get<Button>(panel, "button2").Text);
                Assert.Equal("Finished", Ui.Get<Label>(panel, "lbfile").Text);
                string[] chances = Ui.Items(panel).OrderBy(item => item.Text).Select(item => item.SubItems[4].Text).ToArray();
                Assert.Equal(new[] { "Good", "Good", "Good", "Overwritten", "Good", "Good", "Good", "Excellent" }, chances);
            }
        }
    
        [Fact]
        public void ShowAllAddsUpTheCheckedVolumesOnTheProgressBar()
        {
            Ui.UseVolumes(2);
            var panel = new FrmShowAllcs();
            using (Ui.Show(panel))
            {
                var bar = Ui.Get<ProgressBar>(panel, "progressBar1");
                int highest = 0;
                // The bar is sampled on each tick while the scan runs, because by the time Pump
                // returns the bar is hidden.
                Ui.Get<Timer>(panel, "timer1").Tick += (sender, e) => highest = System.Math.Max(highest, bar.Value);
                Ui.Get<Button>(panel, "button2").PerformClick();
                // Checked right after the click: each checked volume adds 10000, so two volumes
                // give 20000.
                Assert.Equal(20000, bar.Maximum);
                Ui.Pump(() => (string)Ui.Get<Button>(panel, "button2").Tag == "0");
                // At least one whole volume's share must have shown before the bar was hidden.
                Assert.True(highest >= 10000);
                Assert.False(bar.Visible);
                // Eight deleted files on each of the two images give 16.
                Assert.Equal(16, Ui.All<FileViewer>(panel).Sum(viewer => viewer._files.Count));

                // An unchecked volume is passed over.
                Ui.Get<TreeView>(panel, "diskTree").Nodes[1].Checked = false;
                Scan(panel, "button2");
                // With one volume checked, the maximum falls to 10000, while the count summed over
                // all viewers, visible or not, stays at 16.
                Assert.Equal(10000, bar.Maximum);
                Assert.Equal(16, Ui.All<FileViewer>(panel).Sum(viewer => viewer._files.Count));
            }
        }

        [Fact]
        public void ShowAllScansTheSelectedVolumeOrAsksForOne()
        {
            Ui.UseVolumes(1);
            var panel = new FrmShowAllcs();
            using (Ui.Show(panel))
            {
                Ui.Get<CheckBox>(panel, "cbscan").Checked = false;
                // With all-disks mode off and no tree node selected, the click shows a dialog
                // instead of starting a scan, and Tag stays "0".
                string message = Ui.AnswerDialog(() => Ui.Get<Button>(panel, "button2").PerformClick());
                Assert.Equal("Please select a disk or a folder to scan.", message);
                Assert.Equal("0", Ui.Get<Button>(panel, "button2").Tag);
                // Leaving with no volume chosen stops nothing.
                panel.StopScanningWhenFormLeave(null, System.EventArgs.Empty);

                var tree = Ui.Get<TreeView>(panel, "diskTree");
                tree.SelectedNode = tree.Nodes[0];
                Scan(panel, "button2");
                Assert.Equal(AllDeleted.OrderBy(name => name), Ui.Listed(panel));
                Assert.Equal("Finished", Ui.Get<Label>(panel, "lbfile").Text);
            }
        }

        [Fact]
        public void ShowAllLimitsABrowsedFolderToTheFilesUnderIt()
        {
            // With unreadable set, the test comments treat the empty image as C: and the NTFS
            // image as D:.
            Ui.UseVolumes(1, unreadable: true);
            var panel = new FrmShowAllcs();
            using (Ui.Show(panel))
            {
                // Leaving before the folder is scanned stops nothing.
                Browse(panel, "D:\\Docs");
                panel.StopScanningWhenFormLeave(null, System.EventArgs.Empty);
                Scan(panel, "button2");
                // Only files under \Docs are listed. \Docs2\letter.doc is left out even though its
                // folder name starts with Docs, and the live files live.txt and new.txt are not
                // listed.
                Assert.Equal(new[] { "budget.xls", "old.txt", "report.doc" }, Ui.Listed(panel));

                // A folder on C:, which has no file system, is not scanned.
                Browse(panel, "C:\\Docs");
                Ui.Get<Button>(panel, "button2").PerformClick();
                // No dialog is answered here; Tag staying "0" shows that no scan was started.
                Assert.Equal("0", Ui.Get<Button>(panel, "button2").Tag);
            }
        }

        [Fact]
        public void FileTypeListsOnlyTheCheckedType()
        {
            Ui.UseVolumes(1, unreadable: true);
            var panel = new FrmFileType();
            using (Ui.Show(panel))
            {
                // Leaving with no volume chosen, or before a browsed folder is scanned, stops
                // nothing.
                var cbscan = Ui.Get<CheckBox>(panel, "cbscan");
                cbscan.Checked = false;
                panel.StopScanningWhenFormLeave(null, System.EventArgs.Empty);
                Browse(panel, "D:\\Docs");
                panel.StopScanningWhenFormLeave(null, System.EventArgs.Empty);
                cbscan.Checked = true;

                // cbscan is on again, so this scans the whole volume for the default type, which
                // lists the two .doc files.
                Scan(panel, "bScanAll");
                Assert.Equal(new[] { "letter.doc", "report.doc" }, Ui.Listed(panel));
                // The found files lie below the type bar, and Recover inside the panel.
                FileViewer viewer = Ui.All<FileViewer>(panel).Single(v => v.Visible);
                ListView list = Ui.All<ListView>(viewer).Single();
                // Screen coordinates let controls with different parents be compared: the list's
                // top must not rise above the bottom of panel2.
                Assert.True(Ui.OnScreen(list).Top >= Ui.OnScreen(Ui.Get<Panel>(panel, "panel2")).Bottom);
                Assert.True(Ui.OnScreen(viewer.Parent).Contains(Ui.OnScreen(Ui.All<Button>(viewer).Single())));

                Ui.Get<CheckBoxX>(panel, "cbmp3").Checked = true;
                // Checking MP3 clears the Word box, so only one type is scanned at a time.
                Assert.False(Ui.Get<CheckBoxX>(panel, "cbword").Checked);
                Scan(panel, "bScanAll");
                Assert.Equal(new[] { "Song.MP3" }, Ui.Listed(panel));

                Ui.Get<CheckBoxX>(panel, "cbmore").Checked = true;
                Ui.Get<ComboBox>(panel, "cbType").SelectedItem = FileType.jpg;
                Scan(panel, "bScanAll");
                Assert.Equal(new[] { "photo.jpg" }, Ui.Listed(panel));

                Ui.Get<CheckBoxX>(panel, "cbmore").Checked = false;
                // The assertion relies on no type being checked once cbmore is cleared, so the
                // click asks for one instead of scanning.
                string message = Ui.AnswerDialog(() => Ui.Get<Button>(panel, "bScanAll").PerformClick());
                Assert.Equal("Please choose a file type.", message);

                // A browsed folder is scanned for the type checked now.
                Ui.Get<CheckBoxX>(panel, "cbexcel").Checked = true;
                // Browse clears cbscan, so this scan covers only \Docs, and of its deleted files
                // only budget.xls is an Excel file.
                Browse(panel, "D:\\Docs");
                Scan(panel, "bScanAll");
                Assert.Equal(new[] { "budget.xls" }, Ui.Listed(panel));
            }
        }

        [Fact]
        public void FileNameListsOnlyNamesThatHoldItAndAsksForOne()
        {
            Ui.UseVolumes(1, unreadable: true);
            var panel = new FrmFileName();
            using (Ui.Show(panel))
            {
                // Leaving with no volume chosen stops nothing.
                var cbscan = Ui.Get<CheckBox>(panel, "cbscan");
                cbscan.Checked = false;
                panel.StopScanningWhenFormLeave(null, System.EventArgs.Empty);
                cbscan.Checked = true;

                var filter = Ui.Get<TextBoxX>(panel, "tbFilter");
                var button = Ui.Get<Button>(panel, "btnScanAll");
                // Both an empty filter and a filter of only spaces are rejected before any scan
                // starts.
                Assert.Equal("Please enter a file name.", Ui.AnswerDialog(() => button.PerformClick()));
                filter.Text = " ";
                Assert.Equal("Please enter a file name.", Ui.AnswerDialog(() => button.PerformClick()));

                // "SONG" finds Song.MP3, so the match ignores case.
                filter.Text = "SONG";
                Scan(panel, "btnScanAll");
                Assert.Equal(new[] { "Song.MP3" }, Ui.Listed(panel));
            }
        }

        [Fact]
        public void RecoverWritesTheCheckedFilesWithTheirBytes()
        {
            Ui.UseVolumes(1);
            var panel = new FrmShowAllcs();
            using (Ui.Show(panel))
            {
                Scan(panel, "button2");
                FileViewer viewer = Ui.All<FileViewer>(panel).Single(v => v.Visible);
                // With nothing checked, the panel's one button asks for a file instead of writing.
                Assert.Equal("Please check at least one file to recover.", Ui.AnswerDialog(() => Ui.All<Button>(viewer).Single().PerformClick()));

                foreach (ListViewItem item in Ui.Items(panel).Where(item => item.Text == "report.doc" || item.Text == "todo.txt"))
                {
                    item.Checked = true;
                }
                // A fresh folder keeps files from other runs away from the names asserted below.
                string folder = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                Assert.Equal(2, viewer.RecoverTo(folder));
                Assert.Equal(2, viewer.RecoverTo(folder));
                Assert.Equal(Ui.Deleted["\\Docs\\report.doc"], File.ReadAllBytes(Path.Combine(folder, "report.doc")));
                Assert.Equal(Ui.Deleted["\\todo.txt"], File.ReadAllBytes(Path.Combine(folder, "todo (1).txt")));
            }
        }
    }
}
