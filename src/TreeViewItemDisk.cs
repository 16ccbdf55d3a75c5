/*
 * A drive node of the folder tree, whose folders are read only when a node is first opened. Disk
 * must be set before DriveTreeViewItem, because the setter reads it for the header. Every unread
 * node holds one empty child, so that WPF shows its expander. On expansion, the handler replaces
 * that child with the real subfolders.
 */
using KFS.Disks;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace UndoIt
{
    /// <summary>
    /// A drive of the scan page's tree: its HardDiskUC header with the check box, and its folders
    /// under FolderUC headers, read when a node is first expanded. A folder node's Tag is its path.
    /// </summary>
    public class TreeViewItemDisk
    {
        private TreeViewItem driveTreeViewItem;
        private HardDiskUC hardDiskUC;

        public Disk Disk { get; set; }
        public string DrivePath { get; set; }
        public bool IsScanned { get; set; }
        public Scanner Scanner { get; set; }
        public ulong TotalFileCanScan { get; set; }

        /// <summary>
        /// This reads the HardDiskUC that the DriveTreeViewItem setter creates, so that setter must
        /// run first.
        /// </summary>
        public bool IsChecked
        {
            get { return hardDiskUC.chkDrive.IsChecked == true; }
            set { hardDiskUC.chkDrive.IsChecked = value; }
        }

        public TreeViewItem DriveTreeViewItem
        {
            get { return driveTreeViewItem; }
            set
            {
                driveTreeViewItem = value;
                hardDiskUC = new HardDiskUC();
                hardDiskUC.tblDriveName.Text = Disk.ToString();
                driveTreeViewItem.Header = hardDiskUC;
                driveTreeViewItem.Tag = Disk;
                driveTreeViewItem.Items.Add(new TreeViewItem());
                // Expanded bubbles up from folder items, so this one handler serves the whole
                // drive.
                driveTreeViewItem.Expanded += TreeViewItem_Expanded;
            }
        }

        private void TreeViewItem_Expanded(object sender, RoutedEventArgs e)
        {
            var item = (TreeViewItem)e.OriginalSource;
            // Only a node whose single child has no header is still unread. Read nodes, and
            // folders found empty, return here.
            if (item.Items.Count != 1 || ((TreeViewItem)item.Items[0]).Header != null)
            {
                return;
            }
            item.Items.Clear();
            // The drive node lists DrivePath, and a folder node lists the path kept in its Tag.
            string path = item == driveTreeViewItem ? DrivePath : (string)item.Tag;
            // A folder that can't be read stays with no children, and its placeholder is already
            // gone.
            try
            {
                foreach (string folder in Directory.GetDirectories(path))
                {
                    var folderUC = new FolderUC();
                    folderUC.tblFolderName.Text = Path.GetFileName(folder);
                    var folderItem = new TreeViewItem { Header = folderUC, Tag = folder };
                    folderItem.Items.Add(new TreeViewItem());
                    item.Items.Add(folderItem);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
            }
        }
    }
}
