/*
 * Lets the user pick all disks, one tree node or a browsed folder, plus one file type, then starts
 * and stops deleted-file scans and shows the results in one viewer per file system.
 * LoadLogicalDisks fills the tree with one root per volume, tagged with that volume. Node
 * selection, the timer and folder scans all go through SetFileSystem, which creates a Scanner and
 * a DeleteFileViewType once per file system, keeps them in two dictionaries under the same key,
 * and shows only the current viewer. Before each start, the static Scanner.FileType,
 * Scanner.NodePath and DeleteFileViewType.ID are set from the current type and path. The Scan
 * button's Tag is shared state: "0" idle, "1" running, "3" stopping, and mouse checks, selections
 * and any expansion are refused unless it is "0".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Extensions;
using KFS.Disks;
using KFS.FileSystems;
using KickassUndelete;
using UndoIt.Properties;
using UndoIt.Language;
using KFS.ExtData;
using System.Linq;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Globalization;
using System.Resources;

namespace UndoIt
{
    public partial class FrmFileType : UserControl
    {
        /// <summary>
        /// Backing field for Instance. It is created on the first read and returned unchanged on
        /// every later read.
        /// </summary>
        private static FrmFileType _instance;

        /// <summary>
        /// Lazily builds one shared control. Building it runs the constructor, so
        /// InitializeComponent, the combobox items and the language setup all happen on that first
        /// read.
        /// </summary>
        public static FrmFileType Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new FrmFileType();
                return _instance;
            }
        }
        #region datamember
        /// <summary>
        /// Store all the Filesystem instance
        /// </summary>
        private Dictionary<IFileSystem, Scanner> _scanners = new Dictionary<IFileSystem, Scanner>();
        /// <summary>
        /// Store all the Deleted FileViewers Type instance
        /// </summary>
        private Dictionary<IFileSystem, DeleteFileViewType> _deletedViewers = new Dictionary<IFileSystem, DeleteFileViewType>();

        /// <summary>
        /// A flag indicate if the scan have been launching or not.
        /// </summary>
        
        private static bool _status = true;

        /// <summary>
        /// Counts roots the user has unchecked by mouse since all-disks mode was last switched on.
        /// diskTree_AfterCheck compares it with the number of roots, and cbscan_CheckedChanged
        /// resets it to 0.
        /// </summary>
        private int count_check = 0;//Count Node Check = false;

        /// <summary>
        /// bScanAll_Click sets both to 0 just before starting ScanAll_Timer, so every all-disks run
        /// begins at the first root.
        /// </summary>
        private int diskIndex, diskStarted = 0;//diskIndex: Find disk node;diskStarted: Status 0 -> 1; 
        /// <summary>
        /// Running total of the value of each finished disk's viewer. The timer shows
        /// _progressvalue + sum on a bar whose maximum is 10000 per checked disk.
        /// </summary>
        private int sum = 0;//Sum ProgressValue

        /// <summary>
        /// Shared with outside code through Process_Status. The timer reads 1 as "current disk
        /// done". Any value above 1 makes the timer skip the disk loop while it still checks for
        /// the end.
        /// </summary>
        private static int process_status;

        /// <summary>
        /// 1 while no scan has been started from this control. The start branches raise it to 2.
        /// The stop branches act only when it is 2 and put it back to 1, as does the timer's end
        /// block.
        /// </summary>
        private int _count = 1;//Set Click = 1 (avoid users can scan many times)

        /// <summary>
        /// Raised on every Scan click that has a type chosen. A value of 1 runs the start/stop
        /// logic, and a value of 2 only resets it to 0.
        /// </summary>
        private int click = 0;//Set Click = 0 (avoid users can scan many times)

        /// <summary>
        /// File system whose viewer is currently shown. SetFileSystem hides that viewer before
        /// showing another one.
        /// </summary>
        private IFileSystem _fileSystem;
        //check value select from combobox type
        private string type;

        /// <summary>
        /// Static, so the value written through ProgressValue by outside code is what the timer
        /// adds to sum.
        /// </summary>
        static int _progressvalue;
        
        /// <summary>
        /// One ToolTip serves every hover handler, and ShowToolTip reconfigures it on each hover.
        /// </summary>
        ToolTip tt = new ToolTip();
        /// <summary>
        /// Full path chosen in the folder dialog. It is used as Scanner.NodePath for folder scans
        /// and as the folder box's tooltip text.
        /// </summary>
        string link = "";
        //Language
        CultureInfo cul;
        Assembly assembly;
        ResourceManager res_man;
        /// <summary>
        /// Localized texts filled by switch_language. If the language setting matches none of the
        /// constructor's cases they stay null.
        /// </summary>
        string scan, finished, stop, stopping, warning, Message16,Message14;
        string folder;
        /// <summary>
        /// Remembered so that viewers created later, in SetFileSystem and AddDeletedFileViewer, get
        /// the same language as this control.
        /// </summary>
        string _locale, _rsname;
        /// <summary>
        /// First three characters of the browsed path, for example "D:\". The folder branch of Scan
        /// and StopScanningWhenFormLeave compare it with the root node texts.
        /// </summary>
        string disk;
        /// <summary>
        /// Last segment of the browsed path. It is shown in tbfolderbr and used as
        /// DeleteFileViewType.ID for folder scans.
        /// </summary>
        string name;
        #endregion

        #region property
        /// <summary>
        /// Needs a selected node. Root texts already end in a backslash and the tree's path
        /// separator adds another, so a child's FullPath reads "C:\\Users"; collapsing the doubled
        /// separator gives "C:\Users".
        /// </summary>
        public string SelectedNodePath
        {
            get { return diskTree.SelectedNode.FullPath.Replace("\\\\", "\\"); }
        }
        /// <summary>
        /// Current file type text. The checkbox handlers and cbType set it, and it starts as doc to
        /// match cbword, which the designer leaves checked.
        /// </summary>
        public string Type
        {
            get { return type; }
        }
        public static bool IsSelected
        {
            set { _isSelected = value; }
        }
        public string ButtonText
        {
            get { return this.bScanAll.Text; }
            set { this.bScanAll.Text = value; }
        }
        public bool ButtonEnabel
        {
            set { this.bScanAll.Enabled = value; }
        }
        /// <summary>
        /// Writes the state tag that every handler here compares with "0", so outside code setting
        /// it changes whether tree clicks and Scan clicks start or stop.
        /// </summary>
        public string ButtonTag
        {
            set { this.bScanAll.Tag = value; }
        }
        public Font ButtonFont
        {
            get { return this.bScanAll.Font; }
            set { this.bScanAll.Font = value; }
        }
        public bool CheckBoxEnable
        {
            set { this.cbscan.Enabled = value; }
        }
        public string FileTypeScanned
        {
            set { this.lbfinetype.Text = value; }
        }

        public bool Enable
        {
            set { btnBrowser.Enabled = value; }
        }
        public bool scanAll
        {
            get { return true; }
        }
        /// <summary>
        /// Starts true. The timer sets it to false when it starts its first disk.
        /// </summary>
        public static bool Status
        {
            get { return _status; }
        }

        /// <summary>
        /// Lets outside code mark the disk the timer is handling as done by setting it to 1.
        /// </summary>
        public static int Process_Status
        {
            get { return process_status; }
            set
            {
                process_status = value;
            }
        }

        public int ProgressValue
        {
            set
            {
                _progressvalue = value;
            }
        }

        public bool ComboFocused
        {
            get { return cbType.Focused; }
        }

        /// <summary>
        /// Lets outside code reset the click toggle so the next Scan click runs the start/stop
        /// logic.
        /// </summary>
        public int Click_
        {
            set { this.click = value; }
        }

        /// <summary>
        /// Lets outside code reset the start guard checked by bScanAll_Click.
        /// </summary>
        public int Count
        {
            set { this._count = value; }
        }
        #endregion

        #region methods

        private static bool _isSelected;

        /// <summary>
        /// InitializeComponent must run first because AddCombobox_Items fills cbType. Selecting
        /// item 0 there raises SelectedValueChanged, but cbmore is unchecked so type is untouched
        /// until it is set to doc here.
        /// </summary>
        public FrmFileType()
        {
            InitializeComponent();
            AddCombobox_Items();//Add combobox items
            label1.ForeColor = Color.White;
            type = Convert.ToString(FileType.doc);
            ControlExtensions.DoubleBuffered(this, true);
            splitContainer1.Panel1.DoubleBuffered(true);
            panel2.DoubleBuffered(true);

            //Check language
            switch (Settings.Default.language)
            {
                // The stored language picks a culture and a resource base name. Any other value
                // leaves the designer texts in place and the cached strings null.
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
        /// Builds a ResourceManager for rsname over the assembly loaded by name, then reads each
        /// text for cul using the usual resource fallback. It also caches the texts used later by
        /// Scan, the timer and the tooltips.
        /// </summary>
        public void switch_language(string locale,string rsname)
        {
            cul = new CultureInfo(locale);//create a CultureInfo item
            assembly = Assembly.Load("UndoIt");//find an item
            res_man = new System.Resources.ResourceManager(rsname, assembly);//find resourceFile as locale culturalFormat
            bScanAll.Text = res_man.GetString("strScan", cul);
            btnBrowser.Text = res_man.GetString("strB", cul);
            cbscan.Text = res_man.GetString("strAlldisk", cul);
            scan = res_man.GetString("strScan", cul);
            finished = res_man.GetString("strFinished", cul);
            stop = res_man.GetString("strStop", cul);
            stopping = res_man.GetString("strStopping", cul);
            warning = res_man.GetString("strWarning", cul);
            Message16 = res_man.GetString("strMessage16", cul);
            Message14 = res_man.GetString("strMessage14", cul);
            //Show title on DotNetBar
            cbmore.Text = "<font color=\"#ffffff\"><span algn=\"center\">" + res_man.GetString("strChoose") + "</span></font>";
            folder = res_man.GetString("strFolder", cul);
            label1.Text = res_man.GetString("strType", cul);
            // Stored so viewers created or shown later are switched to the same language.
            _locale = locale;
            _rsname = rsname;
        }

        /// <summary>
        /// Re-selects the root whose text matches the selected node. Clearing the selection first
        /// turns the reassignment into a real change, so BeforeSelect and AfterSelect run again and
        /// SetFileSystem re-shows that root's viewer. Only roots are compared, so a selected
        /// subfolder matches only a root with the same text.
        /// </summary>
        public void TreeNode_Refresh()
        {
            if (diskTree.SelectedNode != null)
            {
                foreach (TreeNode t in diskTree.Nodes)
                {
                    if (t.Text == diskTree.SelectedNode.Text)
                    {
                        diskTree.SelectedNode = null;
                        diskTree.SelectedNode = t;
                    }
                }
            }
        }

        private void FrmFileType_Load(object sender, EventArgs e)
        {
            // Disks are loaded before cbscan is checked, so the CheckedChanged handler finds the
            // new roots and checks them all.
            LoadLogicalDisks();
            CheckBoxImage_Load();
            cbscan.Checked = true;
        }

        private void FrmFileType_Leave(object sender, EventArgs e)
        {
            GC.Collect();
        }
        
        private void CheckBoxImage_Load()
        {
            // Blocks the UI thread for 200 ms before revealing panel2, which the designer leaves
            // hidden.
            System.Threading.Thread.Sleep(200);
            panel2.Show();
        }
        /// <summary>
        /// Each call appends roots without clearing the tree first. Each root's Tag is the volume
        /// object itself, which the handlers later cast to IFileSystemStore.
        /// </summary>
        public void LoadLogicalDisks()
        {
            var logicalDisks = DiskLoader.LoadLogicalVolumes();
            foreach (var item in logicalDisks)
            {
                // Keeps the first two characters and swaps everything after them for one
                // backslash, so a volume text beginning "C:" becomes the root text "C:\".
                string path = item.ToString().Substring(2);
                var logDiskNode = new TreeNode(item.ToString().Replace((path),"\\"));
                logDiskNode.Tag = item;
                logDiskNode.ImageKey = "HDD";
                logDiskNode.SelectedImageKey = "HDD1";
                // Volumes with no readable file system are grayed. diskTree_BeforeSelect refuses
                // to select them and the timer skips them.
                if (((IFileSystemStore)item).FS == null)
                {
                    logDiskNode.ForeColor = Color.Gray;
                }
                this.diskTree.Nodes.Add(logDiskNode);
                // Placeholder child so the expand glyph shows. diskTree_BeforeExpand clears it and
                // loads the real folders.
                logDiskNode.Nodes.Add(new TreeNode("*"));//Helper check exist Sub Directory
                
            }
        }

        /// <summary>
        /// Empties each viewer's _files before a Scan click starts or stops. Roots with no viewer
        /// yet, or with no file system, throw inside the try and are skipped.
        /// </summary>
        private void ClearItem()
        {
            foreach (TreeNode tNode in diskTree.Nodes) //Loop to search selected node  
            {
                try
                {
                    if (_deletedViewers[((IFileSystemStore)tNode.Tag).FS]._files.Count > 0)
                    {
                       _deletedViewers[((IFileSystemStore)tNode.Tag).FS]._files.Clear();
                    }
                }
                catch { }
            }
        }

        #region disktree
        /// <summary>
        /// Only mouse check changes are refused during a scan. Changes made in code, such as
        /// CheckAllChildren, still pass.
        /// </summary>
        private void diskTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Action == TreeViewAction.ByMouse && (string)bScanAll.Tag != "0")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Clearing the folder box makes the next Scan click take the single-node branch instead of
        /// the folder branch. Roots (selected image "HDD1") get ID "" and subfolders their path.
        /// Both statics are set before SetFileSystem shows the viewer.
        /// </summary>
        private void diskTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                if (tbfolderbr.Text != "") tbfolderbr.Text = "";
                //check root or other path
                if (e.Node.SelectedImageKey == "HDD1")
                {
                    DeleteFileViewType.ID = "";
                }
                else
                {
                    DeleteFileViewType.ID = SelectedNodePath;
                }
                Scanner.FileType = Type;
                Scanner.NodePath = SelectedNodePath;
                SetFileSystem((IFileSystemStore)e.Node.Tag);
                lbfinetype.Text = e.Node.FullPath.Replace("\\\\", "\\");
            }
        }

        private void diskTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Expansion is refused while a scan is running or stopping (Tag not "0"). Expanding
            // reports TreeViewAction.Expand, never ByMouse, so a click on the glyph still expands.
            if (e.Action == TreeViewAction.ByMouse || (string)bScanAll.Tag != "0")
            {
                e.Cancel = true;
            }
            else
            {
                // Clearing every time makes each expansion reload the folder list from disk rather
                // than keep an old one.
                e.Node.Nodes.Clear();
                if (e.Node.Nodes.Count == 1) e.Node.Nodes.RemoveAt(0);
                if (e.Node.Nodes.Count == 0)
                {
                    string[] dirs = null;
                    try
                    {
                        // Failures such as access denied are only written to the console, and the
                        // node is left with no children.
                        dirs = Directory.GetDirectories(e.Node.FullPath);//take dictionary name.
                        Array.Sort(dirs);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message + "Error!");
                    }
                    for (int i = 0; dirs != null && i < dirs.Length; i++)
                    {
                        var dirPath = dirs[i];
                        var childNode = new TreeNode(Path.GetFileName(dirPath));
                        // Folder names containing "$" are left out of the tree.
                        if(!childNode.Text.Contains("$"))
                        {
                            childNode.ImageKey = "folder";
                            childNode.SelectedImageKey = "folder1";
                            // Children carry the root's Tag, so the IFileSystemStore casts in the
                            // select handlers work at any depth.
                            childNode.Tag = e.Node.Tag;

                            e.Node.Nodes.Add(childNode);
                        }
                            try
                            {
                                // Probes one level down and adds a "temp" placeholder when
                                // subfolders exist, so the expand glyph shows without loading the
                                // whole subtree.
                                string[] nextDirs = Directory.GetDirectories(dirs[i]);
                                if (nextDirs.Length != 0)
                                    childNode.Nodes.Add("temp");
                            }
                            catch{ }
                            
                    }
                }
            }
        }

        

        /// <summary>
        /// Refuses mouse selection during a scan, and any selection, including one made in code, of
        /// a volume without a file system.
        /// </summary>
        private void diskTree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            GC.Collect();
            if ((e.Action == TreeViewAction.ByMouse && (string)bScanAll.Tag != "0") || ((IFileSystemStore)e.Node.Tag).FS == null)
            {
                e.Cancel = true;
            }
        }
        #endregion diskTree
        /// <summary>
        /// Only mouse changes made while idle are counted. Example: with three roots all checked,
        /// unchecking each by mouse raises count_check to 3, which equals Nodes.Count, so cbscan is
        /// switched off (unchecking every node and hiding the boxes) and the count restarts at 0.
        /// </summary>
        private void diskTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.ByMouse && (string)bScanAll.Tag == "0")
            {
                if (!e.Node.Checked)// count the number Node isn't Check 
                {
                    count_check++;
                }
                else if (e.Node.Checked && count_check > 0)
                {
                    count_check--;
                }
                if (count_check == diskTree.Nodes.Count)//if the number count_check equal numberOfdisks then cbscan.Checked = false
                {
                    cbscan.Checked = false;
                    count_check = 0;
                }
            }
        }
        /// <summary>
        /// Drives the all-disks scan, one disk at a time. diskIndex is the index of the disk being
        /// handled, and diskStarted stays 0 until that disk has been started. The timer moves past
        /// a disk only once process_status is 1. This method sets it to 1 for unchecked disks;
        /// outside code can set it through Process_Status.
        /// </summary>
        private void ScanAll_Timer_Tick(object sender, EventArgs e)
        {
           
            // The loop body runs only while roots remain. A process_status above 1 leaves it idle
            // on every tick.
            if (process_status <= 1 && diskIndex < diskTree.Nodes.Count)
            {
                lock (this)
                {
                    // A volume without a readable file system gets no scanner, so it is passed over.
                    if (((IFileSystemStore)diskTree.Nodes[diskIndex].Tag).FS == null) diskIndex++;
                    else if (process_status != 1)
                    {
                        // diskStarted makes each disk start once. On later ticks while that disk's
                        // scan runs, only the progress bar is updated.
                        if (diskStarted == 0)
                        {
                            _status = false;
                            diskStarted++;
                            // A checked disk is selected and shown, and its scanner always gets
                            // StartScanType, whatever the chosen type.
                            if (diskTree.Nodes[diskIndex].Checked)
                            {
                                diskTree.SelectedNode = diskTree.Nodes[diskIndex];
                                Scanner.FileType = Type;
                                Scanner.NodePath = SelectedNodePath;
                                SetFileSystem((IFileSystemStore)diskTree.SelectedNode.Tag);
                                //Check StartScanType BackGroundType
                                _scanners[((IFileSystemStore)diskTree.Nodes[diskIndex].Tag).FS].StartScanType();
                            }
                            else
                            {
                                // An unchecked disk is marked done at once, but it still goes
                                // through SetFileSystem so a viewer exists for the _deletedViewers
                                // lookup that adds to sum below.
                                process_status = 1; diskTree.SelectedNode = diskTree.Nodes[diskIndex];
                                Scanner.FileType = Type;
                                Scanner.NodePath = SelectedNodePath;
                                SetFileSystem((IFileSystemStore)diskTree.Nodes[diskIndex].Tag);
                            }
                        }
                    }
                    // Moving on adds the finished disk's viewer value to sum and resets
                    // diskStarted, so the next tick starts disk diskIndex + 1.
                    if (process_status == 1)
                    {
                        process_status = 0;
                        diskStarted = 0;
                        sum = _deletedViewers[((IFileSystemStore)diskTree.Nodes[diskIndex].Tag).FS].value + sum;
                        diskIndex++;
                    }
                }
                // Values above Maximum are skipped rather than clamped. Example: two checked disks
                // give 20000; with sum 10000 and _progressvalue 4000 the bar shows 14000.
                if (_progressvalue + sum <= progressBar1.Maximum)
                {
                    progressBar1.Value = _progressvalue + sum;
                }

            }
            // Runs once diskIndex passes the last node, including on the same tick that advanced
            // it, and restores the idle button state. _count goes back to 1 so the next Scan click
            // can start the timer again.
            if (diskIndex >= diskTree.Nodes.Count)
            {
                ScanAll_Timer.Stop();
                progressBar1.Value = 0;
                sum = 0; _progressvalue = 0;
                progressBar1.Hide();
                bScanAll.Tag = "0";
                bScanAll.Text = scan;
                lbfinetype.Text = finished;
                // Restores the 40 pt font that the stop path shrinks to 26 pt.
                bScanAll.Font = new Font(bScanAll.Font.FontFamily, 40, FontStyle.Bold);
                bScanAll.Enabled = true;
                btnBrowser.Enabled = true;
                cbscan.Enabled = true;
                transparentLabel1.Visible = false;
                _count = 1;
            }
        }
        private void bScanAll_Click(object sender, EventArgs e)
        {
            
            // With no type box checked, the warning is shown and no state changes, not even click.
            if (!cbmore.Checked && !cbmp3.Checked && !cbppt.Checked && !cbword.Checked && !cbexcel.Checked && !PDF.Checked && !cbmp4.Checked)
            {
                this.MessageBox(Message14);
            }
            else if (cbmore.Checked || cbmp3.Checked || cbppt.Checked || cbword.Checked || cbexcel.Checked || PDF.Checked || cbmp4.Checked)
            {
                // A click that makes click 1 runs the logic below. The next one makes it 2 and
                // only resets it to 0, unless outside code resets it through Click_ in between.
                click = click + 1;
                switch (click)
                {
                    case 1:
                        // Clearing the old results happens whether this click starts or stops a
                        // scan.
                        ClearItem();
                        //   Check if cbAllDisk is check/normal or not 
                        if (cbscan.Checked && bScanAll.Enabled == true)
                        {
                            DeleteFileViewType.IsChecked = true;
                            // A Tag of "0" means idle, so this click starts. Any other value sends
                            // it to the stop path.
                            if ((string)bScanAll.Tag == "0")
                            {
                                bScanAll.Text = stop;
                                btnBrowser.Enabled = false;
                                cbscan.Enabled = false;
                                _isSelected = false;
                                diskTree.SelectedNode = null;
                                transparentLabel1.Visible = true;
                                (sender as Button).Enabled = false;
                                process_status = 0;
                                diskStarted = 0;diskIndex = 0;
                                int uncheckedCount = 0;
                                foreach (TreeNode tNode in diskTree.Nodes)
                                {
                                    if (tNode.Checked == false) uncheckedCount = uncheckedCount + 1;
                                }
                                // One 10000 band per checked root. Example: 4 roots with 1
                                // unchecked give a maximum of 30000.
                                progressBar1.Maximum = 10000 * (diskTree.Nodes.Count - uncheckedCount);
                                progressBar1.Show();
                                Thread.Sleep(3000);
                                bScanAll.Enabled = true;
                                bScanAll.Tag = "1";
                                // With _count below 2 the timer is started once, and raising
                                // _count to 2 lets the stop path know a run is live.
                                if (_count < 2 && bScanAll.Enabled == true)
                                {
                                    ScanAll_Timer.Start();
                                    _count++;
                                }
                                // Returning here skips the GC.Collect at the end of the handler.
                                return;
                            }
                            else
                            {
                                bScanAll.Text = stopping;
                                // BeginInvoke queues the overlay hiding on the UI thread, so it
                                // runs after this handler, including its 2-second sleep, has
                                // returned.
                                this.BeginInvoke(new Action(() 
                                    =>
                                    { transparentLabel1.Visible = false; }));
                                bScanAll.Font = new Font(bScanAll.Font.FontFamily, 26, FontStyle.Bold);
                                (sender as Button).Enabled = false;
                                Thread.Sleep(2000);
                                bScanAll.Tag = "3";
                                // Stops only if a run was started. Each root's scanner is stopped
                                // and its viewer is told the scan finished. Roots that have no
                                // scanner throw, and the catch puts the button back to idle.
                                if (_count == 2)
                                {
                                    ScanAll_Timer.Stop();
                                    progressBar1.Hide();
                                    progressBar1.Value = 0;
                                    foreach (TreeNode tNode in diskTree.Nodes)
                                    {
                                        try
                                        {
                                            _scanners[((IFileSystemStore)tNode.Tag).FS].StopScan();
                                            _deletedViewers[((IFileSystemStore)tNode.Tag).FS].state_ScanFinished(sender, e);
                                        }
                                        catch
                                        {
                                            bScanAll.Tag = "0";
                                            bScanAll.Text = scan;
                                            bScanAll.Font = new Font(bScanAll.Font.FontFamily, 40, FontStyle.Bold);
                                            lbfinetype.Text = finished;
                                            bScanAll.Enabled = true;
                                            btnBrowser.Enabled = true;
                                            cbscan.Enabled = true;
                                        }
                                    }
                                    _count = 1;
                                }
                            }
                        }
                        //   Check  cbscan  isn't check/normal or not and check browse isn't null
                        else if (!cbscan.Checked && tbfolderbr.Text == "" && bScanAll.Enabled == true)
                        {
                            DeleteFileViewType.IsChecked = false;
                            try
                            {
                                if ((string)bScanAll.Tag == "0")
                                {
                                    bScanAll.Text = stop;
                                    lbfinetype.Text = "";
                                    btnBrowser.Enabled = false;
                                    cbscan.Enabled = false;
                                    (sender as Button).Enabled = false;
                                    if (diskTree.SelectedNode.SelectedImageKey == "HDD1")
                                    {
                                        DeleteFileViewType.ID = "";
                                    }
                                    else
                                    {
                                        // A subfolder's ID here is the collapsed path with a
                                        // trailing backslash, for example "C:\Users\".
                                        DeleteFileViewType.ID = diskTree.SelectedNode.FullPath.Replace("\\\\", "\\") + "\\"; 
                                    }
                                    Scanner.NodePath = SelectedNodePath;
                                    Scanner.FileType = Type;
                                    Thread.Sleep(3000);
                                    bScanAll.Enabled = true;
                                    bScanAll.Tag = "1";
                                    if (_count < 2 && bScanAll.Enabled == true)
                                    {
                                        // "All" uses StartScan. Every other type uses
                                        // StartScanType, and both are followed by the viewer's
                                        // Filter.
                                        if (type == "All")
                                        {
                                            // Background Search Thread with all filetype
                                            GC.Collect();
                                            _scanners[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].StartScan();
                                            _deletedViewers[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].Filter();
                                        }
                                        else
                                        {
                                            // Background Search Thread with a specific filetype
                                            GC.Collect();
                                            _scanners[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].StartScanType();
                                            _deletedViewers[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].Filter();
                                        }
                                        _count++;
                                        this.bScanAll.Focus();
                                    }
                                }
                                else
                                {
                                    bScanAll.Text = stopping;
                                    bScanAll.Font = new Font(bScanAll.Font.FontFamily, 26, FontStyle.Bold);
                                    (sender as Button).Enabled = false;
                                    Thread.Sleep(2000);
                                    bScanAll.Tag = "3";
                                    // Stops the selected node's scanner only if a scan was started
                                    // from this control.
                                    if (_count == 2)
                                    {
                                        _scanners[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].StopScan();
                                        _deletedViewers[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].state_ScanFinished(sender, e);
                                        _count = 1;
                                        this.bScanAll.Focus();
                                    }
                                }
                            }
                            catch
                            {
                                bScanAll.Enabled = true;
                                btnBrowser.Enabled = true;
                                cbscan.Enabled = true;
                                bScanAll.Text = scan;
                                bScanAll.Tag = "0";
                                this.MessageBox(Message16);
                                click = 0;
                            }
                        }
                        //   Check cbscan isn't check and browse is't null
                        else if (!cbscan.Checked && tbfolderbr.Text != "" && bScanAll.Enabled == true)
                        {
                            DeleteFileViewType.IsChecked = false;
                            //   find disk in diskTree to set label run scan
                            foreach (TreeNode tNode in diskTree.Nodes)
                            {
                                // disk holds the first three characters of the browsed path, e.g.
                                // "D:\", and is matched against the root node texts built in
                                // LoadLogicalDisks. If no root matches, or the root has no
                                // readable file system, the click does nothing more.
                                if (tNode.Text == disk && ((IFileSystemStore)tNode.Tag).FS != null)
                                {
                                    diskTree.SelectedNode = null;
                                    
                                    // In folder mode the ID is the folder's own name, while
                                    // NodePath gets the full browsed path.
                                    DeleteFileViewType.ID = name;
                                    
                                    Scanner.NodePath = link;
                                    Scanner.FileType = Type;
                                    SetFileSystem((IFileSystemStore)tNode.Tag);

                                    if ((string)bScanAll.Tag == "0")
                                    {
                                        bScanAll.Text = stop;
                                        lbfinetype.Text = "";
                                        btnBrowser.Enabled = false;
                                        // Here the Scan button itself is disabled for the 3-second
                                        // pause rather than the sender.
                                        bScanAll.Enabled = false;
                                        cbscan.Enabled = false;
                                        Thread.Sleep(3000);
                                        bScanAll.Enabled = true;
                                        bScanAll.Tag = "1";

                                        if (_count < 2 && bScanAll.Enabled == true)
                                        {
                                            if (type == "All")
                                            {
                                                // Background Search Thread with all filetype
                                                GC.Collect();
                                                _scanners[((IFileSystemStore)tNode.Tag).FS].StartScan();
                                                _deletedViewers[((IFileSystemStore)tNode.Tag).FS].Filter();
                                            }
                                            else
                                            {
                                                // Background Search Thread with a specific filetype
                                                GC.Collect();
                                                _scanners[((IFileSystemStore)tNode.Tag).FS].StartScanType();
                                                _deletedViewers[((IFileSystemStore)tNode.Tag).FS].Filter();
                                                _count++;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        bScanAll.Text = stopping;
                                        bScanAll.Font = new Font(bScanAll.Font.FontFamily, 26, FontStyle.Bold);
                                        (sender as Button).Enabled = false;
                                        Thread.Sleep(2000);
                                        bScanAll.Tag = "3";
                                        if (_count == 2)
                                        {
                                            _scanners[((IFileSystemStore)tNode.Tag).FS].StopScan();
                                            _deletedViewers[((IFileSystemStore)tNode.Tag).FS].state_ScanFinished(sender, e);
                                            _deletedViewers[((IFileSystemStore)tNode.Tag).FS].Filter();
                                            GC.Collect();
                                            _count = 1;
                                        }
                                    }
                                    // Only the first root that matches the browsed path is used.
                                    break;
                                }
                            }
                        }
                        break;
                    case 2:
                        click = 0;
                        break;
                }
            }
            // Runs after every click path except the all-disks start, which returns early.
            GC.Collect();
        }

        private void btnBrowser_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // Example: for "D:\Photos\Trips", disk is "D:\", name is "Trips" and link is the
                // full path. For a drive root such as "D:\", name is "", so the box stays empty
                // and Scan takes the single-node branch.
                var tail = folderBrowserDialog.SelectedPath.LastIndexOf("\\");
                disk = folderBrowserDialog.SelectedPath.Substring(0, 3);
                name = folderBrowserDialog.SelectedPath.Substring(tail + 1);
                link = folderBrowserDialog.SelectedPath;
                tbfolderbr.Text = name;
                lbfinetype.Text = folderBrowserDialog.SelectedPath;
                
            }
            // A cancelled dialog leaves disk, name and link as they were.
            folderBrowserDialog.Dispose();
        }
        #endregion Methods

        #region DeletedFileviewers
        /// <summary>
        /// Does nothing when FS is null, leaving the previous viewer shown. The scanner and viewer
        /// are created together on the first visit of each file system, so both dictionaries always
        /// share the same keys.
        /// </summary>
        private void SetFileSystem(IFileSystemStore logicalDisk)
        {
            if (logicalDisk.FS != null)
            {
                if (!_scanners.ContainsKey(logicalDisk.FS))
                {
                    _scanners[logicalDisk.FS] = new Scanner(logicalDisk.ToString(), logicalDisk.FS);
                    _deletedViewers[logicalDisk.FS] = new DeleteFileViewType(_scanners[logicalDisk.FS]);
                    AddDeletedFileViewer(_deletedViewers[logicalDisk.FS]);
                }
                // The previous viewer is hidden only when it is a different file system. When the
                // same one is chosen again, it is re-shown.
                if (_fileSystem != null)
                {
                    if (_scanners.ContainsKey(_fileSystem)) 
                    {
                        _deletedViewers[_fileSystem].Hide();
                    }
                }
                _fileSystem = logicalDisk.FS;
                // The language is reapplied on every show, so a language change reaches viewers
                // created earlier.
                _deletedViewers[logicalDisk.FS].switch_language(_locale, _rsname);
                _deletedViewers[logicalDisk.FS].Show();
            }
        }
        /// <summary>
        /// Puts the viewer inside the right panel at 12,12 with the panel's full size, so it
        /// overhangs the right and bottom edges by 12. Anchoring on all four sides keeps that
        /// offset when the panel resizes.
        /// </summary>
        private void AddDeletedFileViewer(DeleteFileViewType viewer)
        {
            int gap = 12;
            splitContainer1.Panel2.Controls.Add(viewer);
            viewer.Top = viewer.Left = gap;//vi tri file tre hien thi
            viewer.Width = splitContainer1.Panel2.Width;
            viewer.Height = splitContainer1.Panel2.Height;
            viewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            viewer.switch_language(_locale, _rsname);
            viewer.Refresh();
        }

        /// <summary>
        /// Selecting index 0 means cbType always has an item when cbmore is checked, so
        /// SelectedItem.ToString() gives type a value.
        /// </summary>
        private void AddCombobox_Items()
        {
            
            cbType.Items.Add(FileType.cs);
            cbType.Items.Add(FileType.dll);
            cbType.Items.Add(FileType.html);
            cbType.Items.Add(FileType.iso);
            cbType.Items.Add(FileType.ico);
            cbType.Items.Add(FileType.js);
            cbType.Items.Add(FileType.jpg);
            cbType.Items.Add(FileType.log);
            cbType.Items.Add(FileType.png);
            cbType.Items.Add(FileType.rar);
            cbType.Items.Add(FileType.txt);
            cbType.Items.Add(FileType.xml);
            cbType.SelectedIndex = 0;
        }
        #endregion DeletedFileviewers

        #region ComboboxTypeandCheckbox
        /// <summary>
        /// List changes count only while cbmore is checked. They also update Scanner.FileType at
        /// once, while the checkboxes only set type until the next selection or scan.
        /// </summary>
        private void cbType_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cbmore.Checked)
            {
                type = cbType.SelectedItem.ToString();
                Scanner.FileType = Type;
            }
        }
        /// <summary>
        /// Type boxes act like radio buttons. Checking one clears the rest, whose own handlers then
        /// do nothing because of their Checked guard, except cbmore, whose else branch disables
        /// cbType. Unchecking the current box leaves type unchanged, and Scan then refuses to
        /// start.
        /// </summary>
        private void cbword_CheckedChanged(object sender, EventArgs e)
        {
            if (cbword.Checked == true)
            {
                cbexcel.Checked = false;
                cbppt.Checked = false;
                cbmore.Checked = false;
                PDF.Checked = false;
                cbmp3.Checked = false;
                cbmp4.Checked = false;
                type = Convert.ToString(FileType.doc);
            }
        }
        /// <summary>
        /// Checking cbmore enables the list and takes the type from its current item.
        /// </summary>
        private void cbmore_CheckedChanged(object sender, EventArgs e)
        {
            if (cbmore.Checked == true)
            {
                cbType.Enabled = true;
                cbword.Checked = false;
                cbexcel.Checked = false;
                cbppt.Checked = false;
                PDF.Checked = false;
                cbmp3.Checked = false;
                cbmp4.Checked = false;
                type = cbType.SelectedItem.ToString();
            }
            else
            {
                cbType.Enabled = false;
            }
        }
        /// <summary>
        /// Same pattern as cbword, with type set to xls.
        /// </summary>
        private void cbexcel_CheckedChanged(object sender, EventArgs e)
        {
            if (cbexcel.Checked == true)
            {
                cbword.Checked = false;
                
                cbppt.Checked = false;
                cbmore.Checked = false;
                PDF.Checked = false;
                cbmp3.Checked = false;
                cbmp4.Checked = false;
                type = Convert.ToString(FileType.xls);
            }
        }
        private void cbppt_CheckedChanged(object sender, EventArgs e)
        {
            if (cbppt.Checked == true)
            {
                cbword.Checked = false;
                cbexcel.Checked = false;
               
                cbmore.Checked = false;
                PDF.Checked = false;
                cbmp3.Checked = false;
                cbmp4.Checked = false;
                type = Convert.ToString(FileType.ppt);
            }
        }

        private void PDF_CheckedChanged(object sender, EventArgs e)
        {
            if (PDF.Checked == true)
            {
                cbword.Checked = false;
                cbexcel.Checked = false;
              
                cbmore.Checked = false;
                cbppt.Checked = false;
                cbmp3.Checked = false;
                cbmp4.Checked = false;
                type = Convert.ToString(FileType.pdf);
            }
        }

        private void cbmp3_CheckedChanged(object sender, EventArgs e)
        {
            if (cbmp3.Checked == true)
            {
                cbword.Checked = false;
                cbexcel.Checked = false;
             
                cbmore.Checked = false;
                cbppt.Checked = false;
                PDF.Checked = false;
                cbmp4.Checked = false;
                type = Convert.ToString(FileType.mp3);
            }
        }

        private void cbmp4_CheckedChanged(object sender, EventArgs e)
        {
            if (cbmp4.Checked == true)
            {
                cbword.Checked = false;
                cbexcel.Checked = false;
                
                cbmore.Checked = false;
                cbppt.Checked = false;
                PDF.Checked = false;
                cbmp3.Checked = false;

                type = Convert.ToString(FileType.mp4);
            }
        }

        #endregion

        #region CheckBOx
        /// <summary>
        /// Acts only while idle. Checking clears the folder box so the folder branch cannot be
        /// taken, shows checkboxes and checks every node in code, so AfterCheck's mouse-only
        /// counter is untouched. Unchecking reverses this and clears DeleteFileViewType.IsChecked.
        /// </summary>
        private void cbscan_CheckedChanged(object sender, EventArgs e)
        {
            if ((string)bScanAll.Tag == "0")
            {
                if (cbscan.Checked)
                {
                    btnBrowser.Enabled = false;
                    tbfolderbr.Text = null;
                    diskTree.CheckBoxes = true;
                    CheckAllChildren(diskTree.Nodes);
                    count_check = 0;
                }
                else
                {
                    btnBrowser.Enabled = true;
                    UnCheckAllChildren(diskTree.Nodes);
                    diskTree.CheckBoxes = false;
                    DeleteFileViewType.IsChecked = false;
                }
            }
        }
        /// <summary>
        /// Recurses depth-first, setting each child after its own descendants, including the "*"
        /// and "temp" placeholders.
        /// </summary>
        private void checkChildren(TreeNode rootNode, bool ischecked)
        {
            foreach (TreeNode node in rootNode.Nodes)
            {
                checkChildren(node, ischecked);
                node.Checked = ischecked;
            }
        }

        // functions to check/uncheck all its children
        private void CheckAllChildren(TreeNodeCollection nodes)
        {
            // Each root is set, then all of its descendants.
            foreach (TreeNode node in nodes)
            {
                node.Checked = true;
                checkChildren(node, true);
            }
        }
        private void UnCheckAllChildren(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                node.Checked = false;
                checkChildren(node, false);
            }
        }
        #endregion checkbox

        //---Tooltip-----------
        private void ShowToolTip(Control ctrl, string title, string text)
        {
            // Does nothing for a control with empty text. The type boxes carry "." so they pass,
            // and tbfolderbr passes only after a folder is chosen.
            if (ctrl.Text.Length > 0)
            {
                if (ctrl == tbfolderbr)
                {
                    tt.ToolTipTitle = title;
                    tt.ToolTipIcon = ToolTipIcon.Info;
                        
                }
                else
                {
                    tt.ToolTipTitle = title;
                    tt.ToolTipIcon = ToolTipIcon.None;
                }
                
                // These settings are reapplied on every hover because the one ToolTip is shared by
                // all controls.
                tt.UseFading = true;
                tt.UseAnimation = true;
                tt.IsBalloon = true;
                tt.ShowAlways = true;
                tt.AutomaticDelay = 1000;
                tt.InitialDelay = 500;
                tt.ReshowDelay = 500;
                tt.SetToolTip(ctrl, text);
            }
        }

        private void HideToolTip(Control ctrl)
        {
            tt.Hide(ctrl);
        }

        private void tbfolderbr_MouseHover(object sender, EventArgs e)
        {
            // The title is the localized folder text and the body is the full browsed path.
            ShowToolTip(tbfolderbr, folder, link);
        }

        private void tbfolderbr_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip(tbfolderbr);
        }

        private void cbword_MouseHover(object sender, EventArgs e)
        {
            // Type box tips come from the project resources, not from the language
            // ResourceManager.
            ShowToolTip(cbword, "", UndoIt.Properties.Resources.strW);
        }

        private void cbword_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip(cbword);
        }

        private void cbexcel_MouseHover(object sender, EventArgs e)
        {
            ShowToolTip(cbexcel, "", UndoIt.Properties.Resources.strE);
        }

        private void cbexcel_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip(cbexcel);
        }

        private void cbppt_MouseHover(object sender, EventArgs e)
        {
            ShowToolTip(cbppt, "", UndoIt.Properties.Resources.strPP);
        }

        private void cbppt_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip(cbppt);
        }
        private void PDF_MouseHover(object sender, EventArgs e)
        {
            ShowToolTip(PDF, "",UndoIt.Properties.Resources.strPD);
        }

        private void PDF_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip(PDF);
        }
        private void cbmp3_MouseHover(object sender, EventArgs e)
        {
            ShowToolTip(cbmp3, "", UndoIt.Properties.Resources.strP3);
        }

        private void cbmp3_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip(cbmp3);
        }
        private void cbmp4_MouseHover(object sender, EventArgs e)
        {
            ShowToolTip(cbmp4, "", UndoIt.Properties.Resources.strP4);
        }

        private void cbmp4_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip(cbmp4);
        }
        private void cbmore_MouseHover(object sender, EventArgs e)
        {
            ShowToolTip(cbmore, "", UndoIt.Properties.Resources.strB);
        }

        private void cbmore_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip(cbmore);
        }

        /// <summary>
        /// Stops whichever mode is active. In single-disk mode with no folder chosen and no node
        /// selected, no scan can have started, so there is nothing to stop.
        /// </summary>
        public void StopScanningWhenFormLeave(object sender, EventArgs e)
        {
            // In all-disks mode, the timer and every root's scanner are stopped. Roots with no
            // scanner throw, and the catch resets the button texts.
            if (cbscan.Checked == true)
            {
                // Queued on the UI thread, so the overlay is hidden after this call returns.
                this.BeginInvoke(new Action(() => { transparentLabel1.Visible = false; }));
                DeleteFileViewType.IsChecked = false;
                ScanAll_Timer.Stop();
                progressBar1.Hide();
                progressBar1.Value = 0;
                foreach (TreeNode tNode in diskTree.Nodes)
                {
                    try
                    {
                        _scanners[((IFileSystemStore)tNode.Tag).FS].StopScan();
                        _deletedViewers[((IFileSystemStore)tNode.Tag).FS].state_ScanFinished(sender, e);
                        GC.Collect();
                    }
                    catch
                    {
                        bScanAll.Tag = "0";
                        bScanAll.Text = scan;
                        lbfinetype.Text = finished;
                    }
                }
            }
            else if (cbscan.Checked == false)
            {
                if (tbfolderbr.Text == "")
                {
                    if (diskTree.SelectedNode == null) return;
                    _scanners[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].StopScan();
                    _deletedViewers[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].state_ScanFinished(sender, e);
                    GC.Collect();
                }
                else
                {
                    // In folder mode, the root that matches the browsed path is stopped and
                    // filtered, and _count is reset.
                    foreach (TreeNode tNode in diskTree.Nodes)
                    {
                        // A browsed disk that was never scanned has no scanner to stop.
                        if (tNode.Text == disk && ((IFileSystemStore)tNode.Tag).FS != null
                            && _scanners.ContainsKey(((IFileSystemStore)tNode.Tag).FS))
                        {
                            _scanners[((IFileSystemStore)tNode.Tag).FS].StopScan();
                            _deletedViewers[((IFileSystemStore)tNode.Tag).FS].state_ScanFinished(sender, e);
                            _deletedViewers[((IFileSystemStore)tNode.Tag).FS].Filter();
                            _count = 1;    
                        }
                    }
                }
            }
        }
        public void MessageBox(String message)
        {

            // Shows the message in a modal Dialog centered on its parent, with the localized
            // warning text as the last argument.
            using (Dialog dialog = new Dialog(message, false,true,false,warning))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowDialog();
                dialog.Dispose();
            }
        }
    }
}
