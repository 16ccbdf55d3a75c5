using System.IO;
using System.Linq;
using System.Windows.Forms;
using UndoIt.Example;
using Xunit;

namespace UndoIt.Tests
{
    public class PanelTests
    {
        private static readonly string[] AllDeleted = { "budget.xls", "letter.doc", "manual.pdf", "old.txt", "photo.jpg", "report.doc", "Song.MP3", "todo.txt" };

        private static void Scan(Control panel, string button)
        {
            Ui.Get<Button>(panel, button).PerformClick();
            Ui.Pump(() => (string)Ui.Get<Button>(panel, button).Tag == "0");
        }

        [Fact]
        public void ExampleShowsTheThreePanelsWithTheVolumes()
        {
            Ui.UseVolumes(1);
            using (Form window = Program.CreateWindow())
            {
                window.Show();
                foreach (TabPage page in window.Controls.OfType<TabControl>().Single().TabPages)
                {
                    page.Parent.Select();
                    ((TabControl)page.Parent).SelectedTab = page;
                    Ui.Pump(() => false, 300);
                    TreeView tree = Ui.All<TreeView>(page).Single();
                    Assert.Equal(new[] { "C:\\" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
                }
            }
        }

        [Fact]
        public void ShowAllScansEveryCheckedVolumeAndFinishes()
        {
            Ui.UseVolumes(1);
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
    }
}
