/*
 * Lists the machine's logical volumes in a tree and runs deleted-file scans on one disk, on one
 * browsed folder, or on every checked disk in turn. Each volume's file system gets one Scanner and
 * one DeletedFileViewer, both made on first use by SetFileSystem, which shows only the current
 * disk's viewer in the right panel. The text in button2.Tag holds the run state: "0" idle, "1"
 * running, "3" stopping. The tree's Before* handlers read it to lock the tree during a run. In
 * all-disks mode timer1 moves through the root nodes, and other code reports progress and per-disk
 * completion through the static fields and public setters.
 */
namespace UndoIt
{
    using KFS.Disks;
    using KFS.FileSystems;
    using KickassUndelete;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;
    using UndoIt.RangeTree;
    using UndoIt.Properties;
    using System.Windows.Forms.Extensions;

    /// <summary>
    /// Instance creates one shared control on first access. The public setters near the end let
    /// other code update the scan button, checkbox, status label and progress without reaching into
    /// the child controls.
    /// </summary>
    public class FrmShowAllcs : UserControl
    {
        private static FrmShowAllcs _instance;
        private static bool _isSelected;
        /// <summary>
        /// Progress inside the disk being scanned, written through ProgressValue. timer1_Tick adds
        /// it to sum to get the bar's value.
        /// </summary>
        private static int _progressvalue;
        /// <summary>
        /// Static so other code can write it through Process_Status without holding this instance.
        /// </summary>
        private static int process_status;
        /// <summary>
        /// Cleared when timer1_Tick starts a disk and read through Status.
        /// </summary>
        private static bool _status = true;
        private IFileSystem _fileSystem;
        /// <summary>
        /// The first six strings and folder come from switch_language. disk, name and link come
        /// from the last browse dialog.
        /// </summary>
        private string scan, finished, warning, stop, stopping, message, _locale, _rsname, folder, disk, name;
        private ResourceManager res_man;
        private CultureInfo cul;
        private Assembly assembly;
        private static AutoResetEvent event_1 = new AutoResetEvent(false);
        /// <summary>
        /// Keyed by the file system object, so folder nodes that share their disk's Tag share its
        /// pair. Entries are only added in SetFileSystem, together with the _deletedViewers entry,
        /// so a key found here always has a viewer.
        /// </summary>
        private Dictionary<IFileSystem, Scanner> _scanners = new Dictionary<IFileSystem, Scanner>();
        private Dictionary<IFileSystem, DeletedFileViewer> _deletedViewers = new Dictionary<IFileSystem, DeletedFileViewer>();
        /// <summary>
        /// Index into diskTree.Nodes of the root that timer1_Tick is handling; reset to 0 when an
        /// all-disks scan starts.
        /// </summary>
        private int diskIndex = 0;
        private int diskStarted = 0;
        /// <summary>
        /// Sum of the viewer values of the disks timer1_Tick has already finished.
        /// </summary>
        private int sum = 0;
        /// <summary>
        /// 1 while no scan has been started by this control and 2 after one has. Start paths run
        /// only below 2, and stop paths act only at 2, so a start cannot run twice.
        /// </summary>
        private int _count = 1;
        /// <summary>
        /// button2_Click acts only when this counts up to 1. The next click just sets it back to 0,
        /// unless Click_ or a catch path has reset it first.
        /// </summary>
        private int click = 0;
        private string link = "";
        private ToolTip tt = new ToolTip();
        private ImageList imageList1;
        private System.Windows.Forms.Timer timer1;
        private ProgressBar progressBar1;
        private Button button2;
        private TreeView diskTree;
        private Button btnBrower;
        private CheckBox cbscan;
        private TextBox tbfolderbr;
        private TransparentLabel transparentLabel1;
        /// <summary>
        /// Number of root check boxes the user has cleared by mouse since all-disks mode was turned
        /// on.
        /// </summary>
        private int count_check = 0;
        private IContainer components = null;
        private SplitContainer splitContainer1;
        private Label lbfile;
        private Panel panel1;
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// A language setting outside these five cases never calls switch_language, so the
        /// localized string fields and _locale stay null.
        /// </summary>
        public FrmShowAllcs()
        {
            this.InitializeComponent();
            ControlExtensions.DoubleBuffered(this, true);
            ControlExtensions.DoubleBuffered(splitContainer1.Panel1, true);
            switch (Settings.Default.language)
            {
                case "en-US":
                    switch_language("en-US", "UndoIt.Language.en");
                    break;
                case "es-US":
                    switch_language("es-US", "UndoIt.Language.sp");
                    break;
                case "fr-FR":
                    switch_language("fr-FR", "UndoIt.Language.fr");
                    break;
                case "de-DE":
                    switch_language("de-DE", "UndoIt.Language.ge");
                    break;
                case "ja-JP":
                    switch_language("ja-JP", "UndoIt.Language.ja");
                    break;
            }
        }

        /// <summary>
        /// Control captions are read with the given culture. The stored strings are read without
        /// one, so they follow the thread's current UI culture. _locale and _rsname are kept so
        /// that viewers created later in AddDeletedFileViewer, and shown again in SetFileSystem,
        /// get the same language.
        /// </summary>
        public void switch_language(string locale, string rsname)
        {
            cul = new CultureInfo(locale);
            assembly = Assembly.Load("UndoIt");
            res_man = new ResourceManager(rsname, assembly);
            btnBrower.Text = res_man.GetString("strB", cul);
            button2.Text = res_man.GetString("strScan", cul);
            cbscan.Text = res_man.GetString("strAlldisk", cul);
            scan = res_man.GetString("strScan");
            finished = res_man.GetString("strFinished");
            stopping = res_man.GetString("strStopping");
            stop = res_man.GetString("strStop");
            message = res_man.GetString("strMessage16");
            warning = res_man.GetString("strWarning");
            _locale = locale;
            _rsname = rsname;
            folder = res_man.GetString("strFolder");
        }

        /// <summary>
        /// Reselects the root node whose text equals the selected node's text. Setting SelectedNode
        /// to null first makes the reassignment a real change, so BeforeSelect and AfterSelect run
        /// again and refresh the shown viewer.
        /// </summary>
        public void TreeNode_Refresh()
        {
            if (diskTree.SelectedNode != null)
            {
                foreach (TreeNode node in diskTree.Nodes)
                {
                    if (node.Text == diskTree.SelectedNode.Text)
                    {
                        diskTree.SelectedNode = null;
                        diskTree.SelectedNode = node;
                    }
                }
            }
        }

        /// <summary>
        /// Checking cbscan here raises cbscan_CheckedChanged while Tag is still "0", so the control
        /// opens in all-disks mode with every node checked.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            LoadLogicalDisks();
            cbscan.Checked = true;
        }

        /// <summary>
        /// Everything after the first two characters of the disk's text is replaced by a backslash.
        /// For example, "C: (Local)" yields str " (Local)" and the node text "C:\". That form
        /// matches the first three characters btnBrower_Click takes from a browsed path, and makes
        /// node FullPath values usable as directory paths.
        /// </summary>
        private void LoadLogicalDisks()
        {
            foreach (Disk disk in DiskLoader.LoadLogicalVolumes())
            {
                string str = disk.ToString().Substring(2);
                TreeNode node = new TreeNode(disk.ToString().Replace(str, @"\"))
                {
                    Tag = disk,
                    ImageKey = "HDD",
                    SelectedImageKey = "HDD1"
                };
                // Gray marks volumes without a readable file system; diskTree_BeforeSelect refuses
                // to select them.
                if (((IFileSystemStore)disk).FS == null)
                {
                    node.ForeColor = Color.Gray;
                }
                diskTree.Nodes.Add(node);
                // The "*" child only makes the expand glyph appear; diskTree_BeforeExpand replaces
                // it with real folders.
                node.Nodes.Add(new TreeNode("*"));
            }
        }

        /// <summary>
        /// The selected node may be a disk root or a folder node. Folder nodes carry their disk's
        /// Tag, so either kind shows that disk's viewer.
        /// </summary>
        private void diskTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            GC.Collect();
            if (e.Node.Tag != null)
            {
                // Clearing the box matters because button2_Click picks folder mode only while
                // tbfolderbr holds text.
                if (tbfolderbr.Text != "") tbfolderbr.Text = "";
                // Root nodes use the "HDD1" selected image and folder nodes use "folder1", so this
                // tells a whole-disk selection from a folder.
                if (e.Node.SelectedImageKey == "HDD1")
                {
                    DeletedFileViewer.ID = "";
                }
                else
                {
                    DeletedFileViewer.ID = SelectedNodePath;
                }
                Scanner.NodePath = e.Node.FullPath;
                SetFileSystem((IFileSystemStore)e.Node.Tag);
                // FullPath joins a root "C:\" and a child "Users" as "C:\\Users", and the Replace
                // turns it into "C:\Users".
                lbfile.Text = e.Node.FullPath.Replace("\\\\", @"\");
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Drives the all-disks scan one root node at a time. diskIndex is the disk being
            // handled and diskStarted is 0 until that disk has been started. process_status is 0
            // while the disk runs and 1 once it is done; 1 is set here for unchecked disks or from
            // outside through Process_Status. A value above 1 pauses the advance, but the finish
            // check below still runs.
            if ((process_status <= 1) && (diskIndex < diskTree.Nodes.Count))
            {
                // Selecting a node here is a programmatic action, so BeforeSelect sees
                // TreeViewAction.Unknown and only its file-system check can cancel it. AfterSelect
                // then also runs SetFileSystem.
                lock (this)
                {
                    // A volume without a readable file system gets no scanner, so it is passed over.
                    if (((IFileSystemStore)diskTree.Nodes[diskIndex].Tag).FS == null) diskIndex++;
                    else if (process_status != 1)
                    {
                        // diskStarted keeps StartScan to one call per disk across the many ticks
                        // the disk's scan takes.
                        if (diskStarted == 0)
                        {
                            _status = false;
                            diskStarted++;
                            if (diskTree.Nodes[diskIndex].Checked == true)
                            {
                                diskTree.SelectedNode = diskTree.Nodes[diskIndex];
                                SetFileSystem((IFileSystemStore)diskTree.SelectedNode.Tag);
                                _scanners[((IFileSystemStore)diskTree.Nodes[diskIndex].Tag).FS].StartScan();
                            }
                            else
                            {
                                // An unchecked disk is marked finished at once so the block below
                                // moves diskIndex past it on this same tick. It is still selected
                                // so its viewer is shown.
                                process_status = 1;
                                diskTree.SelectedNode = diskTree.Nodes[diskIndex];
                                SetFileSystem((IFileSystemStore)diskTree.SelectedNode.Tag);
                            }
                        }
                    }

                    // A finished disk's viewer value moves into sum before diskIndex advances. For
                    // example, with 10000 in sum and a second disk reporting 4000, the bar shows
                    // 14000.
                    if (process_status == 1)
                    {
                        process_status = 0;
                        diskStarted = 0;
                        sum = _deletedViewers[((IFileSystemStore)diskTree.Nodes[diskIndex].Tag).FS].value + sum;
                        diskIndex++;
                    }
                }
                // ProgressBar.Value throws ArgumentOutOfRangeException above Maximum, so an
                // overshooting total leaves the bar at its last value.
                if (!(_progressvalue+sum > progressBar1.Maximum))
                {
                    progressBar1.Value = _progressvalue +sum; 
                }
            }
            // Once diskIndex is past the last root, the timer stops and the button, checkbox,
            // browse button and overlay return to idle. _count also goes back to 1 so a new scan
            // can start.
            if (!(diskIndex < diskTree.Nodes.Count))
            {
                timer1.Stop();
                progressBar1.Value = 0;
                sum = 0;
                _progressvalue = 0;
                progressBar1.Hide();
                button2.Tag = "0";
                button2.Text = scan;
                lbfile.Text = finished;
                // The stop paths shrink the font to 26, so the idle caption gets its 40-point size
                // back.
                button2.Font = new Font(button2.Font.FontFamily, 40, FontStyle.Bold);
                button2.Enabled = true;
                btnBrower.Enabled = true;
                cbscan.Enabled = true;
                transparentLabel1.Visible = false;
                _count = 1;
            }
        }

        /// <summary>
        /// The mode depends on cbscan and tbfolderbr: all checked disks, the selected tree node, or
        /// the browsed folder. In each mode, Tag "0" starts a scan and any other Tag stops it.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            click++;
            switch (click)
            {
                case 1:
                    if (cbscan.Checked == true && button2.Enabled == true)
                    {
                        DeletedFileViewer.IsChecked = true;
                        // Tag "0" means idle, so this click starts the scan.
                        if ((string)button2.Tag == "0")
                        {
                            button2.Text = stop;
                            _isSelected = false;
                            btnBrower.Enabled = false;
                            cbscan.Enabled = false;
                            transparentLabel1.Visible = true;
                            (sender as Button).Enabled = false;
                            process_status = 0;
                            diskStarted = 0;  
                            diskIndex = 0;
                            // The bar gets 10000 units per checked root. For example, four disks
                            // with one unchecked give Maximum 30000.
                            int uncheckedCount = 0;
                            foreach (TreeNode node in diskTree.Nodes)
                            {
                                if (!(node.Checked==true))
                                {
                                    uncheckedCount++;
                                }
                            }
                            progressBar1.Maximum = 10000 * (diskTree.Nodes.Count-uncheckedCount);
                            progressBar1.Visible = true;
                            // The button stays disabled through a three-second wait on this
                            // thread, then comes back as the stop button with Tag "1".
                            Thread.Sleep(3000);
                            button2.Enabled = true;
                            button2.Tag = "1";
                            // Only the timer is started here; timer1_Tick selects and starts each
                            // disk.
                            if (_count < 2 && button2.Enabled == true)
                            {
                                timer1.Start();
                                _count++;
                            }
                        }
                        else
                        {
                            // Stop path. Tag "3" marks stopping, and the scanners are stopped only
                            // if a start was counted.
                            button2.Text = stopping;
                            // BeginInvoke queues the overlay change, so it takes effect after this
                            // handler returns.
                            this.BeginInvoke(new Action(() => { transparentLabel1.Visible = false; }));                            
                            button2.Font = new Font(button2.Font.FontFamily, 26, FontStyle.Bold);
                            (sender as Button).Enabled = false;
                            Thread.Sleep(2000);
                            button2.Tag = "3";
                            if (_count == 2)
                            {
                                timer1.Stop();
                                progressBar1.Value = 0;
                                progressBar1.Hide();
                                // Nodes without a file system, or never given a scanner, fail the
                                // dictionary lookup. The catch then resets the controls to idle
                                // and the loop goes on to the next node.
                                foreach (TreeNode treeNode in diskTree.Nodes)
                                {
                                    try
                                    {
                                        _scanners[((IFileSystemStore)treeNode.Tag).FS].StopScan();
                                        _deletedViewers[((IFileSystemStore)treeNode.Tag).FS].state_ScanFinished(sender, e);
                                        GC.Collect();
                                    }
                                    catch
                                    {
                                        button2.Tag = "0";
                                        button2.Text = scan;
                                        button2.Font = new Font(button2.Font.FontFamily, 40, FontStyle.Bold);
                                        lbfile.Text = finished;
                                        button2.Enabled = true;
                                        btnBrower.Enabled = true;
                                        cbscan.Enabled = true;
                                    }
                                }
                                _count = 1;
                            }
                        }
                    }
                    else if (cbscan.Checked == false && tbfolderbr.Text == "" && button2.Enabled == true)
                    {
                        // Single-disk mode works on diskTree.SelectedNode. With nothing selected,
                        // the first access throws and the catch below reports message instead.
                        DeletedFileViewer.IsChecked = false;
                        try
                        {                                                      
                            if ((string)button2.Tag == "0")
                            {
                                button2.Text = stop;
                                lbfile.Text = "";
                                btnBrower.Enabled = false;
                                cbscan.Enabled = false;
                                (sender as Button).Enabled = false;
                                if (diskTree.SelectedNode.SelectedImageKey == "HDD1")
                                {
                                    DeletedFileViewer.ID = "";
                                }
                                else
                                {
                                    // A folder node's ID carries a trailing separator. For
                                    // example, FullPath "C:\\Users" gives "C:\Users\".
                                    DeletedFileViewer.ID = diskTree.SelectedNode.FullPath.Replace("\\\\", @"\") + "\\";
                                }
                                Scanner.NodePath = SelectedNodePath;
                                Thread.Sleep(3000);
                                button2.Enabled = true;
                                button2.Tag = "1";
                                if (_count < 2 && button2.Enabled == true)
                                {
                                    _scanners[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].StartScan();
                                    _count++;
                                    this.button2.Focus();
                                }
                            }
                            else
                            {
                                button2.Text = stopping;
                                button2.Font = new Font(button2.Font.FontFamily, 26, FontStyle.Bold);
                                (sender as Button).Enabled = false;
                                Thread.Sleep(2000);
                                button2.Tag = "3";
                                if (_count == 2)
                                {
                                    GC.Collect();
                                    _scanners[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].StopScan();                                    
                                    _deletedViewers[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].state_ScanFinished(sender, e);                                    
                                    _count = 1;
                                    this.button2.Focus();
                                }
                            }
                        }
                        catch
                        {
                            button2.Enabled = true;
                            btnBrower.Enabled = true;
                            cbscan.Enabled = true;
                            button2.Text = scan;
                            button2.Tag = "0";
                            // Setting click to 0 lets the next click run this handler instead of
                            // being taken as the second of a pair.
                            MessageBox(message); click = 0; 
                        }
                    }

                    else if (cbscan.Checked == false && tbfolderbr.Text != "" && button2.Enabled == true)
                    {
                        // Folder mode uses disk, name and link from btnBrower_Click. The scan runs
                        // on the volume whose root text equals disk, and is limited through ID and
                        // NodePath.
                        DeletedFileViewer.IsChecked = false;
                        foreach (TreeNode t in diskTree.Nodes)
                        {
                            // The folder's first three characters, such as "D:\", must equal a
                            // disk node's text. A path that matches no node, or a node with no
                            // readable file system, does nothing here.
                            if (t.Text == disk && ((IFileSystemStore)t.Tag).FS != null)
                            {
                                diskTree.SelectedNode = null;
                                // ID gets only the last path segment, while NodePath gets the full
                                // browsed path.
                                DeletedFileViewer.ID = name;
                                Scanner.NodePath = link;
                                SetFileSystem((IFileSystemStore)t.Tag);
                                
                                if ((string)button2.Tag =="0")
                                {
                                    button2.Text = stop;
                                    lbfile.Text = "";
                                    btnBrower.Enabled = false;
                                    button2.Enabled = false;
                                    cbscan.Enabled = false;
                                    Thread.Sleep(3000);                                                                       
                                    button2.Enabled = true;
                                    button2.Tag = "1";

                                    if (_count < 2 && button2.Enabled == true)
                                    {                                        
                                        _scanners[((IFileSystemStore)t.Tag).FS].StartScan();                                        
                                        // Filter2 on that disk's viewer runs right after the
                                        // start, and again after the stop below.
                                        _deletedViewers[((IFileSystemStore)t.Tag).FS].Filter2();
                                        _count++;
                                    }
                                }
                                else
                                {
                                    button2.Text = stopping;
                                    button2.Font = new Font(button2.Font.FontFamily, 26, FontStyle.Bold);
                                    (sender as Button).Enabled = false;
                                    Thread.Sleep(2000);
                                    button2.Tag = "3";
                                    if (_count == 2)
                                    {
                                        GC.Collect();
                                        _scanners[((IFileSystemStore)t.Tag).FS].StopScan();
                                        _deletedViewers[((IFileSystemStore)t.Tag).FS].state_ScanFinished(sender, e);
                                        _deletedViewers[((IFileSystemStore)t.Tag).FS].Filter2();                                        
                                        _count = 1;
                                    }
                                }
                                // Only the first matching root is used.
                                break;
                            }
                        }
                    }
                    break;
                case 2:
                    // The second click of a pair only resets the counter.
                    click = 0;
                    break;
            }
        }

        /// <summary>
        /// Nothing happens for a volume without a file system, so the current viewer stays shown.
        /// Otherwise the pair is made on first use, the previous disk's viewer is hidden, and the
        /// new one is re-languaged and shown.
        /// </summary>
        private void SetFileSystem(IFileSystemStore logicalDisk)
        {
            if (logicalDisk.FS != null)
            {
                GC.Collect();
                if (!_scanners.ContainsKey(logicalDisk.FS))
                {
                    _scanners[logicalDisk.FS] = new Scanner(logicalDisk.ToString(), logicalDisk.FS);
                    _deletedViewers[logicalDisk.FS] = new DeletedFileViewer(_scanners[logicalDisk.FS]);
                    AddDeletedFileViewer(_deletedViewers[logicalDisk.FS]);
                }
                if (_fileSystem != null && _scanners.ContainsKey(_fileSystem))
                {
                    _deletedViewers[_fileSystem].Hide();
                }
                _fileSystem = logicalDisk.FS;
                _deletedViewers[logicalDisk.FS].switch_language(_locale, _rsname);
                _deletedViewers[logicalDisk.FS].Show();
            }            
        }

        /// <summary>
        /// At design size Panel2 is 876 - 243 - 1 = 632 wide and 568 high. The 12-pixel margin
        /// therefore makes the viewer 608 by 544, and the anchors keep that margin when the panel
        /// resizes.
        /// </summary>
        private void AddDeletedFileViewer(DeletedFileViewer viewer)
        {
            int margin = 12;
            // Controls.Add puts the viewer behind progressBar1, which was added first, so the bar
            // stays visible over it.
            splitContainer1.Panel2.Controls.Add(viewer);
            viewer.Top = viewer.Left = margin;
            viewer.Width = splitContainer1.Panel2.Width - (margin * 2);
            viewer.Height = splitContainer1.Panel2.Height - (margin * 2);
            viewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            viewer.switch_language(_locale, _rsname);
            viewer.Refresh();
        }

        /// <summary>
        /// Mouse selection is refused while Tag is not "0". Any selection, including one made in
        /// code, is refused for nodes whose volume has no file system.
        /// </summary>
        private void diskTree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            GC.Collect();
            if ((e.Action == TreeViewAction.ByMouse && (string)button2.Tag != "0")|| ((IFileSystemStore)e.Node.Tag).FS == null)
            {
                e.Cancel = true;
            }
        }

        private void diskTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Expansion is refused while a scan is running or stopping (Tag not "0"). Expanding
            // reports TreeViewAction.Expand, never ByMouse, so a click on the glyph still expands.
            if (e.Action == TreeViewAction.ByMouse || (string)button2.Tag != "0")
            {
                e.Cancel = true;
            }
            else
            {
                // Clearing on every expand throws away the placeholder and any earlier children,
                // so the folder list is reread from disk each time.
                e.Node.Nodes.Clear();
                if (e.Node.Nodes.Count == 1)
                    e.Node.Nodes.RemoveAt(0);
                if (e.Node.Nodes.Count == 0)
                {
                    string[] directories = null;

                    try
                    {
                        // If the listing fails, for example on a denied folder, the message is
                        // shown and the node expands with no children.
                        directories = Directory.GetDirectories(e.Node.FullPath);
                        // Sorted with the default culture-aware string comparer.
                        Array.Sort<string>(directories);
                    }
                    catch (Exception ex)
                    {
                        MessageBox(ex.Message);
                        return;
                    }
                    for (int i = 0; i < directories.Length; i++)
                    {
                        string path = directories[i];
                        TreeNode node = new TreeNode(Path.GetFileName(path));
                        // Names containing "$" get no node. The subfolder probe below still runs
                        // for them, but its placeholder lands on a node that is never added.
                        if (!node.Text.Contains("$"))
                        {
                            node.ImageKey = "folder";
                            node.SelectedImageKey = "folder1";
                            // Each folder node carries the disk's Tag, so selecting it resolves to
                            // the same Scanner and viewer as its root.
                            node.Tag = e.Node.Tag;
                            e.Node.Nodes.Add(node);
                        }
                        string[] subdirectories = null;
                        try
                        {
                            subdirectories = Directory.GetDirectories(directories[i]);
                            // The "temp" child gives an expand glyph only when the folder has
                            // subfolders; a folder that cannot be listed gets none.
                            if (subdirectories.Length != 0) node.Nodes.Add("temp");
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// A cancelled dialog changes nothing. For example, "D:\Photos\Trip" gives disk "D:\", name
        /// "Trip" and link "D:\Photos\Trip".
        /// </summary>
        private void btnBrower_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog f = new FolderBrowserDialog();
            if (f.ShowDialog() == DialogResult.OK)
            {
                int s = f.SelectedPath.LastIndexOf(@"\");
                disk = f.SelectedPath.Substring(0, 3);
                name = f.SelectedPath.Substring(s + 1);               
                link = f.SelectedPath;

                tbfolderbr.Text = name;
                lbfile.Text = f.SelectedPath;
            }           
            f.Dispose();
        }
        
        private void cbscan_CheckedChanged(object sender, EventArgs e)
        {
            // Mode changes are ignored while a scan is running or stopping.
            if ((string)button2.Tag == "0")
            {
                if (cbscan.Checked)
                {
                    btnBrower.Enabled = false;
                    tbfolderbr.Text = null;
                    // Checks made here are programmatic, so diskTree_AfterCheck leaves count_check
                    // alone. Resetting it starts a fresh count of user unchecks.
                    diskTree.CheckBoxes = true;
                    CheckAllChildren(diskTree.Nodes);
                    count_check = 0;
                }
                else
                {
                    btnBrower.Enabled = true;
                    UnCheckAllChildren(diskTree.Nodes);
                    diskTree.CheckBoxes = false;
                }
            }
        }

        /// <summary>
        /// The balloon shows the full browsed path, while the box itself shows only the last
        /// segment.
        /// </summary>
        private void tbfolderbr_MouseHover(object sender, EventArgs e)
        {
            if (tbfolderbr.Text.Length > 0)
            {
                tt.ToolTipTitle = folder;
                tt.ToolTipIcon = ToolTipIcon.Info;
                tt.IsBalloon = true;
                tt.UseFading = true;
                tt.UseAnimation = true;
                tt.ShowAlways = true;
                tt.AutomaticDelay = 1000;
                tt.InitialDelay = 500;
                tt.ReshowDelay = 500;
                tt.SetToolTip(tbfolderbr, link);
            }
        }

        private void tbfolderbr_MouseLeave(object sender, EventArgs e)
        {
            tt.Hide(tbfolderbr);
        }

        private void CheckAllChildren(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                node.Checked = true;
                CheckChildren(node, true);
            }
        }

        private void UnCheckAllChildren(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                node.Checked = false;
                CheckChildren(node, false);
            }
        }

        /// <summary>
        /// Depth-first: each child's subtree is set before the child itself.
        /// </summary>
        private void CheckChildren(TreeNode rootNode, bool ischecked)
        {
            foreach (TreeNode node in rootNode.Nodes)
            {
                CheckChildren(node, ischecked);
                node.Checked = ischecked;
            }
        }

        /// <summary>
        /// Keeps the checked set fixed while timer1_Tick walks it during a scan.
        /// </summary>
        private void diskTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Action == TreeViewAction.ByMouse && (string)button2.Tag != "0")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Only mouse checks made while idle change the count. Clearing a box adds one, and
        /// rechecking takes one off while the count is above zero. Folder-node boxes count the same
        /// as disk roots.
        /// </summary>
        private void diskTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if(e.Action == TreeViewAction.ByMouse && (string)button2.Tag == "0")
            {
                if (!(e.Node.Checked == true))
                {
                    count_check++;
                }
                else if (e.Node.Checked == true && count_check > 0)
                {
                    count_check--;
                }
                // When the count reaches the root count, all-disks mode is turned off. For
                // example, with three disks that happens after three clears.
                if (count_check == diskTree.Nodes.Count)
                {
                    cbscan.Checked = false;
                    count_check = 0;
                }
            }
        }

        private void transparentLabel1_Click(object sender, EventArgs e)
        {

        }

        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {
            
        }

        /// <summary>
        /// Stops whichever mode the checkbox and folder box show. Only the catch path below touches
        /// button2's Tag and caption.
        /// </summary>
        public void StopScanningWhenFormLeave(object sender, EventArgs e)
        {
            if (cbscan.Checked)
            {
                this.BeginInvoke(new Action(() => { transparentLabel1.Visible = false; }));
                DeletedFileViewer.IsChecked = false;
                timer1.Stop();
                progressBar1.Hide();
                progressBar1.Value = 0;                
                // As in button2_Click, a node whose lookup fails jumps to the catch, which marks
                // the button idle, and the loop goes on.
                foreach (TreeNode treeNode in diskTree.Nodes)
                {
                    try
                    {
                        _scanners[((IFileSystemStore)treeNode.Tag).FS].StopScan();
                        _deletedViewers[((IFileSystemStore)treeNode.Tag).FS].state_ScanFinished(sender, e);
                        _count = 1;
                        GC.Collect();
                    }
                    catch
                    {
                        button2.Tag = "0";
                        button2.Text = scan;
                        lbfile.Text = finished;
                    }
                }
            }             
            else
            {                
                if (tbfolderbr.Text == "")
                {
                    // In single-disk mode with no node selected, no scan can have started.
                    if (diskTree.SelectedNode == null) return;
                    // A selected node always has a pair: BeforeSelect refuses nodes without a file
                    // system, and AfterSelect creates the pair.
                    _scanners[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].StopScan();                    
                    _deletedViewers[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].state_ScanFinished(sender, e);                   
                    _count = 1;
                    GC.Collect();
                }
                else
                {
                    foreach (TreeNode treeNode in diskTree.Nodes)
                    {
                        // A browsed disk that was never scanned has no scanner to stop.
                        if (treeNode.Text == disk && ((IFileSystemStore)treeNode.Tag).FS != null
                            && _scanners.ContainsKey(((IFileSystemStore)treeNode.Tag).FS))
                        {
                            _scanners[((IFileSystemStore)treeNode.Tag).FS].StopScan();
                            _deletedViewers[((IFileSystemStore)treeNode.Tag).FS].state_ScanFinished(sender, e);
                            _count = 1;
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// Shows message in a modal Dialog centred on its parent, with the localized warning text
        /// as its last argument.
        /// </summary>
        public void MessageBox(string message)
        {
            using (Dialog dialog = new Dialog(message, false, true, false, warning))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowDialog();
                dialog.Dispose();
            }
        }

        /// <summary>
        /// Designer setup. The image keys "folder", "HDD", "HDD1" and "folder1" are the ones the
        /// tree nodes use, and button2.Tag starts as "0" so the control opens idle.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FrmShowAllcs));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button2 = new System.Windows.Forms.Button();
            this.diskTree = new System.Windows.Forms.TreeView();
            this.btnBrower = new System.Windows.Forms.Button();
            this.cbscan = new System.Windows.Forms.CheckBox();
            this.tbfolderbr = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lbfile = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.transparentLabel1 = new UndoIt.RangeTree.TransparentLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(componentResourceManager.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder");
            this.imageList1.Images.SetKeyName(1, "HDD");
            this.imageList1.Images.SetKeyName(2, "HDD1");
            this.imageList1.Images.SetKeyName(3, "folder1");
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.Color.White;
            this.progressBar1.Location = new System.Drawing.Point(10, 519);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(593, 34);
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Visible = false;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.White;
            this.button2.BackgroundImage = ((System.Drawing.Image)(componentResourceManager.GetObject("button2.BackgroundImage")));
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button2.Cursor = System.Windows.Forms.Cursors.Default;
            this.button2.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(136)))), ((int)(((byte)(229)))));
            this.button2.Location = new System.Drawing.Point(11, 489);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(220, 75);
            this.button2.TabIndex = 4;
            this.button2.Tag = "0";
            this.button2.Text = "Scan\r\n";
            this.button2.UseMnemonic = false;
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // diskTree
            // 
            this.diskTree.BackColor = System.Drawing.Color.White;
            this.diskTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.diskTree.ImageIndex = 0;
            this.diskTree.ImageList = this.imageList1;
            this.diskTree.Location = new System.Drawing.Point(12, 10);
            this.diskTree.Name = "diskTree";
            this.diskTree.SelectedImageIndex = 0;
            this.diskTree.Size = new System.Drawing.Size(220, 416);
            this.diskTree.TabIndex = 0;
            this.diskTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.diskTree_BeforeCheck);
            this.diskTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.diskTree_AfterCheck);
            this.diskTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.diskTree_BeforeExpand);
            this.diskTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.diskTree_BeforeSelect);
            this.diskTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.diskTree_AfterSelect);
            // 
            // btnBrower
            // 
            this.btnBrower.BackColor = System.Drawing.Color.White;
            this.btnBrower.BackgroundImage = ((System.Drawing.Image)(componentResourceManager.GetObject("btnBrower.BackgroundImage")));
            this.btnBrower.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnBrower.FlatAppearance.BorderSize = 0;
            this.btnBrower.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBrower.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBrower.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrower.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrower.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(136)))), ((int)(((byte)(229)))));
            this.btnBrower.Location = new System.Drawing.Point(15, 457);
            this.btnBrower.Name = "btnBrower";
            this.btnBrower.Size = new System.Drawing.Size(78, 25);
            this.btnBrower.TabIndex = 5;
            this.btnBrower.Text = "Browse...";
            this.btnBrower.UseVisualStyleBackColor = false;
            this.btnBrower.Click += new System.EventHandler(this.btnBrower_Click);
            // 
            // cbscan
            // 
            this.cbscan.AutoSize = true;
            this.cbscan.BackColor = System.Drawing.Color.Transparent;
            this.cbscan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbscan.ForeColor = System.Drawing.Color.White;
            this.cbscan.Location = new System.Drawing.Point(16, 432);
            this.cbscan.Name = "cbscan";
            this.cbscan.Size = new System.Drawing.Size(125, 19);
            this.cbscan.TabIndex = 23;
            this.cbscan.Text = "Select All Disks";
            this.cbscan.UseVisualStyleBackColor = false;
            this.cbscan.CheckedChanged += new System.EventHandler(this.cbscan_CheckedChanged);
            // 
            // tbfolderbr
            // 
            this.tbfolderbr.BackColor = System.Drawing.SystemColors.Info;
            this.tbfolderbr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbfolderbr.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbfolderbr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbfolderbr.ForeColor = System.Drawing.Color.Red;
            this.tbfolderbr.Location = new System.Drawing.Point(99, 458);
            this.tbfolderbr.Multiline = true;
            this.tbfolderbr.Name = "tbfolderbr";
            this.tbfolderbr.ReadOnly = true;
            this.tbfolderbr.Size = new System.Drawing.Size(133, 25);
            this.tbfolderbr.TabIndex = 0;
            this.tbfolderbr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbfolderbr.MouseLeave += new System.EventHandler(this.tbfolderbr_MouseLeave);
            this.tbfolderbr.MouseHover += new System.EventHandler(this.tbfolderbr_MouseHover);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel1.Controls.Add(this.transparentLabel1);
            this.splitContainer1.Panel1.Controls.Add(this.tbfolderbr);
            this.splitContainer1.Panel1.Controls.Add(this.cbscan);
            this.splitContainer1.Panel1.Controls.Add(this.btnBrower);
            this.splitContainer1.Panel1.Controls.Add(this.diskTree);
            this.splitContainer1.Panel1.Controls.Add(this.button2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.splitContainer1.Panel2.Controls.Add(this.progressBar1);
            this.splitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel2_Paint);
            this.splitContainer1.Size = new System.Drawing.Size(876, 568);
            this.splitContainer1.SplitterDistance = 243;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // lbfile
            // 
            this.lbfile.AutoSize = true;
            this.lbfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbfile.ForeColor = System.Drawing.Color.White;
            this.lbfile.Location = new System.Drawing.Point(10, 6);
            this.lbfile.Name = "lbfile";
            this.lbfile.Size = new System.Drawing.Size(0, 16);
            this.lbfile.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.lbfile);
            this.panel1.Location = new System.Drawing.Point(0, 570);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(876, 31);
            this.panel1.TabIndex = 1;
            // 
            // transparentLabel1
            // 
            this.transparentLabel1.BackColor = System.Drawing.Color.Transparent;
            this.transparentLabel1.Location = new System.Drawing.Point(12, 10);
            this.transparentLabel1.Name = "transparentLabel1";
            this.transparentLabel1.Opacity = 50;
            this.transparentLabel1.Size = new System.Drawing.Size(58, 416);
            this.transparentLabel1.TabIndex = 2;
            this.transparentLabel1.TransparentBackColor = System.Drawing.Color.Snow;
            this.transparentLabel1.Visible = false;
            this.transparentLabel1.Click += new System.EventHandler(this.transparentLabel1_Click);
            // 
            // FrmShowAllcs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Name = "FrmShowAllcs";
            this.Size = new System.Drawing.Size(879, 604);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control on first access and returns that same object on every later access.
        /// </summary>
        public static FrmShowAllcs Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new FrmShowAllcs();
                return _instance;
            }
        }

        /// <summary>
        /// Throws if no node is selected. Repeated separators from FullPath are collapsed, as in
        /// "C:\\Users" to "C:\Users".
        /// </summary>
        public string SelectedNodePath
        {
            get
            {
                return diskTree.SelectedNode.FullPath.Replace(@"\\", @"\");
            }
        }

        public bool IsSelected
        {
            set
            {
                _isSelected = value;
            }
        }

        public string ButtonText
        {
            get
            {
                return button2.Text;
            }
            set
            {
                button2.Text = value;
            }
        }

        public bool ButtonEnable
        {
            set
            {
                button2.Enabled = value;
            }
        }

        public string ButtonTag
        {
            set
            {
                button2.Tag = value;
            }
        }

        public Font ButtonFont
        {
            get
            {
                return button2.Font;
            }
            set
            {
                button2.Font = value;
            }
        }

        public bool CheckBoxEnable
        {
            set
            {
                cbscan.Enabled = value;
            }
        }

        public string FileScanned
        {
            set
            {
                lbfile.Text = value;
            }
        }

        public bool Enabel
        {
            set
            {
                btnBrower.Enabled = value;
            }
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool scanAll
        {
            get
            {
                return true;
            }
        }

        public static bool Status { get { return _status; } }

        /// <summary>
        /// Writing 1 tells timer1_Tick that the current disk has finished, so it moves on.
        /// </summary>
        public static int Process_Status
        {
            get
            {
                return process_status;
            }
            set
            {
                process_status = value;
            }
        }

        /// <summary>
        /// Progress inside the current disk only; timer1_Tick adds the totals of finished disks.
        /// </summary>
        public int ProgressValue
        {
            set
            {
                _progressvalue = value;
            }
        }

        /// <summary>
        /// Setting 0 makes the next button click act instead of being swallowed.
        /// </summary>
        public int Click_ 
        {
            set
            {
                click = value;
            }
           
        }

        /// <summary>
        /// Setting 1 lets the start paths in button2_Click run again.
        /// </summary>
        public int Count
        {
            set
            {
                _count = value;
            }
        }

        public string Scan 
        { 
            get 
            { 
                return scan;
            }
        }
        public string Finished 
        { 
            get 
            { 
                return finished;
            }
        }
    }
}
