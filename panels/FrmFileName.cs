/*
 * A Windows Forms user control that runs name scans (Scanner.StartScanName) for the name typed in
 * the filter box. It can scan all checked volumes, the selected volume or folder, or a folder
 * picked in a browse dialog. Selecting a volume creates, once per file system, a Scanner and a
 * DeleteFileViewName viewer; both are stored in two dictionaries and shown in the right pane. The
 * scan button's Tag ("0" idle, "1" running, "3" stopping) and the _count and click counters hold
 * the run state, and the tree's Before* handlers check that state to lock input. For all volumes,
 * a timer walks the tree one disk at a time, reading Process_Status and ProgressValue, which other
 * code sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Extensions;
using UndoIt;
using KFS.Disks;
using KFS.FileSystems;
using KickassUndelete;
using KFS.Util;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using UndoIt.RangeTree;





namespace UndoIt
{
    /// <summary>
    /// Designer-built user control; the static Instance property hands out one shared copy, created
    /// on first access.
    /// </summary>
    public class FrmFileName : UserControl
    {

        #region Instance Variables

        
        /// <summary>
        /// Backing field for Instance; set on first access and reused afterwards.
        /// </summary>
        private static FrmFileName _instance;

        /// <summary>
        /// One Scanner per file system, added by SetFileSystem the first time its volume is
        /// selected or scanned, and not removed in this file. A lookup with a null key or an unseen
        /// file system throws, and several loops below rely on their catch blocks for that.
        /// </summary>
        private Dictionary<IFileSystem, Scanner> _scanners = new Dictionary<IFileSystem, Scanner>();
        /// <summary>
        /// Viewer paired with each _scanners entry under the same key; only SetFileSystem writes to
        /// the two dictionaries, and it fills both together.
        /// </summary>
        private Dictionary<IFileSystem, DeleteFileViewName> _deletedViewers = new Dictionary<IFileSystem, DeleteFileViewName>();

        /// <summary>
        /// File system whose viewer is on screen, so SetFileSystem can hide it before showing
        /// another.
        /// </summary>
        private IFileSystem _fileSystem;
        /// <summary>
        /// Shared with other code through Process_Status and ProgressValue. The timer treats
        /// process_status 1 as "current disk finished", 0 as running, and values above 1 as a hold
        /// on advancing; _progressvalue is the running disk's share of the progress bar.
        /// </summary>
        private static int process_status = 0, _progressvalue=0;
        private static bool _isSelected;
        /// <summary>
        /// diskIndex is the index of the disk the all-disks loop is on, and diskStarted is 0 until
        /// that disk has been started. sum adds up the progress of finished disks. _count is 1 when
        /// idle and 2 once a scan was started. click counts presses of the scan button.
        /// </summary>
        int diskIndex = 0, diskStarted = 0, sum=0,_count=1,click=0;
        /// <summary>
        /// Localized strings filled by switch_language; they stay null when the language setting
        /// matches none of the constructor's cases. link holds the full path chosen in
        /// browser_Click.
        /// </summary>
        string scan, finished, stop, stopping, warning, Message16, Message15, folder, _locale, _rsname,link="";
        System.Globalization.CultureInfo cul;
        System.Reflection.Assembly assembly;
        System.Resources.ResourceManager res_man;
        /// <summary>
        /// Set by browser_Click: disk is the first three characters of the chosen path and is
        /// compared with disk node text; name is the path's last segment.
        /// </summary>
        string disk, name;
        
        /// <summary>
        /// One tooltip reused for the browsed-folder box; tbfolderbr_MouseHover reconfigures it on
        /// each hover.
        /// </summary>
        ToolTip tt = new ToolTip();
        private static bool _status = true;
        /// <summary>
        /// Number of mouse unchecks minus mouse re-checks in the tree; reaching the disk count
        /// unticks cbscan.
        /// </summary>
        int count_check = 0;
        /// <summary>
        /// Filter box placeholder. It is static, so all instances share it, and it is null until
        /// switch_language runs.
        /// </summary>
        private static string EMPTY_FILTER_TEXT; 

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView diskTree;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button browser;
        private System.Windows.Forms.CheckBox cbscan;
        private System.Windows.Forms.TextBox tbfolderbr;
        private System.Windows.Forms.Button btnScanAll;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbfilename;
        private System.Windows.Forms.Timer AllName_Timer;
        private System.Windows.Forms.ProgressBar progressBar1;
        private UndoIt.RangeTree.TransparentLabel transparentLabel1;
        private DevComponents.DotNetBar.Controls.TextBoxX tbFilter;
        private DevComponents.DotNetBar.LabelX label1;

        #endregion Instance Variables

        /// <summary>
        /// Builds the controls, styles the empty filter box, turns on double buffering, then loads
        /// localized strings for the saved language.
        /// </summary>
        public FrmFileName()
        {
            InitializeComponent();

            // Runs before switch_language. With the box still empty it applies the gray italic
            // style, which stays when switch_language later writes the placeholder, since that
            // assignment does not restyle.
            UpdateFilterTextBox();
            tbfolderbr.ReadOnly = true;
            this.BackgroundImageLayout = ImageLayout.Stretch;

            ControlExtensions.DoubleBuffered(this, true);
            this.splitContainer1.Panel1.DoubleBuffered(true);
            this.tbFilter.DoubleBuffered(true);

            #region Languages Section

            // Any other setting value skips switch_language, so the localized strings, _locale and
            // _rsname stay null and the designer texts remain.
            switch (Properties.Settings.Default.language)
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

                default:
                    break;
            }
            #endregion

        }

        /// <summary>
        /// Loads texts for the given culture from the named resource set in the UndoIt assembly and
        /// updates this control's captions. It stores the locale and resource name so SetFileSystem
        /// and AddDeletedFileViewer can switch each viewer to the same language.
        /// </summary>
        public void switch_language(string locale, string rsname)
        {
            cul = new CultureInfo(locale);
            assembly = Assembly.Load("UndoIt");
            res_man = new ResourceManager(rsname, assembly);

            Message15 = res_man.GetString("strMessage15", cul);
            Message16 = res_man.GetString("strMessage16", cul);
            
            btnScanAll.Text = res_man.GetString("strScan", cul);
            browser.Text = res_man.GetString("strB", cul);
            cbscan.Text = res_man.GetString("strAlldisk", cul);

            scan = res_man.GetString("strScan", cul);
            finished = res_man.GetString("strFinished", cul);
            stop = res_man.GetString("strStop", cul);
            stopping = res_man.GetString("strStopping", cul);
            warning = res_man.GetString("strWarning", cul);
            folder = res_man.GetString("strFolder", cul);
            label1.Text = res_man.GetString("strFilename");

            EMPTY_FILTER_TEXT = res_man.GetString("strMessage17", cul);
            // Writing the placeholder also raises tbFilter_TextChanged, which copies it into
            // Scanner.FileName unless Tag is "1".
            this.tbFilter.Text = EMPTY_FILTER_TEXT;

            _locale = locale;
            _rsname = rsname;
        }

        /// <summary>
        /// Raises AfterSelect again for the selected disk. Selecting the node that is already
        /// selected raises no event, so the selection is cleared first. Only top-level disk nodes
        /// are compared, and the comparison is by text.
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
        /// Creates the instance on the first read; every later read returns the same object.
        /// </summary>
        public static FrmFileName Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new FrmFileName();
                return _instance;
            }
        }

        /// <summary>
        /// A disk node's text already ends in a backslash, so FullPath doubles the separator: "C:\"
        /// plus "Windows" gives "C:\\Windows", which is returned as "C:\Windows". Throws when no
        /// node is selected.
        /// </summary>
        public string SelectedNodePath
        {
            
            get {
               return diskTree.SelectedNode.FullPath.Replace("\\\\","\\");
             
             }
             
            
        }

        /// <summary>
        /// Raw filter box text, which may still be the placeholder.
        /// </summary>
        public string FileName
        {
            get { return tbFilter.Text; }

        }

        public static bool IsSelected
        {
            set { _isSelected = value; }
        }

        /// <summary>
        /// These setters expose the scan button, checkbox, browse button and status label so code
        /// outside this control can change them.
        /// </summary>
        public string ButtonText
        {
            get { return btnScanAll.Text; }
            set { btnScanAll.Text = value; }
        }

        public bool ButtonEnabel
        {
            set { btnScanAll.Enabled = value;}
        }

        public string ButtonTag
        {
            set { btnScanAll.Tag = value; }
        }

        public Font ButtonFont
        {
            get { return btnScanAll.Font; }
            set { btnScanAll.Font = value; }
        }

        public bool CheckBoxEnabale
        {
            set { cbscan.Enabled = value; }
        }

        public string FileNameScanned
        {
            set { lbfilename.Text = value; }
        }

        public bool Enable
        {
            set
            {
                browser.Enabled = value;
            }
        }

        public bool scanAll { get { return true; } }

        public static bool Status { get { return _status; } }
        /// <summary>
        /// The all-disks timer reads this to learn when the current disk is done; see
        /// AllName_TimerTick.
        /// </summary>
        public static int Process_Status { get { return process_status; } set { process_status = value; } }

        /// <summary>
        /// Progress of the disk now scanning, added to the finished disks' sum for the bar. Click_
        /// and Count let other code reset the click and _count counters.
        /// </summary>
        public int ProgressValue { set { _progressvalue = value; } }
        public int Click_{ set { click = value; } }
        public int Count { set { _count = value; } }

        /// <summary>
        /// Adds one tree node per logical volume. Each volume's node text keeps the first two
        /// characters of the disk's string and replaces the rest with a backslash, so a string
        /// starting "C:" gives "C:\", the form that browser_Click compares against. Volumes without
        /// a file system are drawn red, and diskTree_BeforeSelect refuses them.
        /// </summary>
        private void LoadLogicalDisks()
        {
            
            foreach (Disk disk in DiskLoader.LoadLogicalVolumes())
            {
                string str = disk.ToString().Substring(2);

                TreeNode node = new TreeNode(disk.ToString().Replace(str, "\\"));
                node.Tag = disk;
                node.ImageKey = "HDD";
                node.SelectedImageKey = "HDD1";

                if (((IFileSystemStore)disk).FS == null)
                {
                    node.ForeColor = System.Drawing.Color.Red;
                }


                diskTree.Nodes.Add(node);
                // Placeholder child so the expand glyph appears; diskTree_BeforeExpand replaces it
                // with real folders.
                node.Nodes.Add(new TreeNode("*"));
            }
        }

        /// <summary>
        /// Selections made from code, including the timer's, also arrive here. Any selection clears
        /// the browsed folder, so the scan button falls back to single-disk mode. A disk root
        /// (selected image "HDD1") gets an empty viewer path; a folder gets its full path.
        /// </summary>
        private void diskTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                if (tbfolderbr.Text != "")
                    tbfolderbr.Text = "";
                if (e.Node.SelectedImageKey == "HDD1")
                {
                    DeleteFileViewName.SelectedFilePath = "";
                }
                else
                {
                    DeleteFileViewName.SelectedFilePath = SelectedNodePath;
                }
            
               
                // Static values on Scanner, refreshed on every selection before SetFileSystem
                // runs.
                Scanner.FileName = FileName;
                Scanner.NodePath = SelectedNodePath;
                
                SetFileSystem((IFileSystemStore)e.Node.Tag);
              
                lbfilename.Text = e.Node.FullPath.Replace("\\\\","\\");
            }
        }
        /// <summary>
        /// Runs an all-disks scan one disk per step on each timer tick. A disk is started once,
        /// guarded by diskStarted, and later ticks wait for process_status 1. That state adds the
        /// disk's viewer value to sum and moves to the next disk. Example with three disks where
        /// the second has no file system: the ticks start disk 0, wait, advance to 1, skip it to 2,
        /// start disk 2, wait, then finish.
        /// </summary>
        private void AllName_TimerTick(object sender, EventArgs e)
        {
            if ((process_status <= 1) && (diskIndex < diskTree.Nodes.Count))
            {
                lock (this)
                {
                    // A volume without a readable file system gets no scanner, so it is passed over.
                    if (((IFileSystemStore)diskTree.Nodes[diskIndex].Tag).FS == null) diskIndex++;
                    else if (process_status != 1)
                    {
                        // diskStarted stops the current disk from being started again on later
                        // ticks while its scan runs.
                        if (diskStarted == 0)
                        {
                            _status = false;
                            diskStarted++;

                            if (diskTree.Nodes[diskIndex].Checked)
                            {
                                diskTree.SelectedNode = diskTree.Nodes[diskIndex];
                                Scanner.FileName = FileName;
                                Scanner.NodePath = SelectedNodePath;
                                SetFileSystem((IFileSystemStore)diskTree.SelectedNode.Tag);
                                _scanners[((IFileSystemStore)diskTree.Nodes[diskIndex].Tag).FS].StartScanName();

                            }
                            else
                            {
                                // An unchecked disk is selected but not scanned; setting 1 here
                                // makes the block below count it as finished in this same tick.
                                process_status = 1;
                                diskTree.SelectedNode = diskTree.Nodes[diskIndex];
                                Scanner.FileName = FileName;
                                Scanner.NodePath = SelectedNodePath;
                                SetFileSystem((IFileSystemStore)diskTree.SelectedNode.Tag);

                            }


                        }
                    }

                    if (process_status == 1)
                    {
                        process_status = 0;
                        diskStarted = 0;
                        // Adds the finished disk's viewer value to sum, the finished part of the
                        // bar.
                        sum = _deletedViewers[((IFileSystemStore)diskTree.Nodes[diskIndex].Tag).FS].value + sum;
                        diskIndex++;
                    }

                }

                // The bar's Maximum is 10000 per checked disk, so two checked disks give 20000. If
                // the first disk reported 10000 and ProgressValue is 4000, the bar reads 14000. A
                // total above Maximum leaves the bar unchanged.
                if ((_progressvalue + sum) <= progressBar1.Maximum)
                {
                    progressBar1.Value = (_progressvalue + sum);
                }
            }
            

            // This is checked on every tick. Once the loop has passed the last disk it restores
            // the idle layout (Tag "0", 40-point font, overlay hidden) and sets _count back to 1
            // so a new run can start.
            if (diskIndex >= diskTree.Nodes.Count)
            {
                
                AllName_Timer.Stop();
                progressBar1.Value = 0; sum = 0; _progressvalue = 0;
                progressBar1.Hide();
                btnScanAll.Tag = "0";
                btnScanAll.Text = scan;
                lbfilename.Text = finished;
                btnScanAll.Font = new System.Drawing.Font(btnScanAll.Font.FontFamily, 40F, System.Drawing.FontStyle.Bold);
                btnScanAll.Enabled = true;
                browser.Enabled = true;
                cbscan.Enabled = true;
                transparentLabel1.Visible = false;
                _count = 1;

            }
            

        }

        /// <summary>
        /// The Tag "0" path starts a scan and ends with Tag "1"; any other Tag stops the scan and
        /// sets "3". An empty, whitespace or placeholder filter only shows Message15.
        /// </summary>
        private void btnScanAll_Click(object sender, EventArgs e)
        {
            if (tbFilter.Text.Length == 0 || tbFilter.Text == EMPTY_FILTER_TEXT || String.IsNullOrWhiteSpace(tbFilter.Text))
            {
                MessageBox(Message15);

            }
            else
            {
                // Only presses that bring click to 1 act; the following press moves it to 2, and
                // case 2 resets it to 0. Other code can also reset it through Click_.
                click++;
          
               switch (click)
                {

                    case 1:
                        // Empties every viewer's file list, on both the start and the stop path.
                        ClearItem();
                        if (cbscan.Checked && btnScanAll.Enabled)
                        {
                            // Static flag on the viewer class: true in all-disks mode, false in
                            // the other two modes.
                            DeleteFileViewName.IsChecked = true;
                            if ((string)btnScanAll.Tag == "0")
                            {
                                btnScanAll.Text = stop;
                                browser.Enabled = false;
                                _isSelected = false;
                                cbscan.Enabled = false;
                                // transparentLabel1 shares the tree's origin and height, so it
                                // covers a 58-pixel strip of the tree for the whole run.
                                transparentLabel1.Visible = true;

                                (sender as Button).Enabled = false;

                                process_status = 0;
                                diskStarted = 0;
                                diskIndex = 0;
                                int uncheckedCount = 0;

                                foreach (TreeNode node in diskTree.Nodes)
                                {
                                    if (node.Checked == false)
                                    {
                                        uncheckedCount++;
                                    }

                                }

                                // Only checked disks count: with four disks and one unchecked,
                                // Maximum is 30000.
                                progressBar1.Maximum = 10000 * (diskTree.Nodes.Count - uncheckedCount);
                                progressBar1.Show();
                                // Waits three seconds on the UI thread with the button disabled,
                                // then re-enables it and marks the run with Tag "1".
                                System.Threading.Thread.Sleep(3000);
                                btnScanAll.Enabled = true;
                                btnScanAll.Tag = "1";
                                // Enabled was just set to true, so this reduces to _count < 2,
                                // which keeps the timer from being started again while _count is
                                // 2.
                                if (_count < 2 && btnScanAll.Enabled == true)
                                {
                                    AllName_Timer.Start();
                                    _count++;

                                }


                            }
                            else
                            {
                                btnScanAll.Text = stopping;

                               // Queued with BeginInvoke, so the overlay is hidden once the
                               // message loop processes it after this handler.
                               this.BeginInvoke(new System.Action(() => { transparentLabel1.Visible = false; }));


                                btnScanAll.Font = new System.Drawing.Font(btnScanAll.Font.FontFamily, 26F, System.Drawing.FontStyle.Bold);



                                (sender as Button).Enabled = false;
                                System.Threading.Thread.Sleep(2000);
                                btnScanAll.Tag = "3";
                               // _count is 2 only after a start, so stopping without an earlier
                               // start does nothing more than set Tag "3".
                               if (_count == 2)
                                {
                                    AllName_Timer.Stop();
                                    progressBar1.Hide();
                                    progressBar1.Value = 0; sum = 0; _progressvalue = 0;
                                    // Every disk is stopped, not only the running one. The lookup
                                    // throws for a disk with no file system or no scanner yet, and
                                    // the catch then puts the button, browse button and checkbox
                                    // back to idle.
                                    foreach (TreeNode node in diskTree.Nodes)
                                    {

                                        try
                                        {

                                            GC.Collect();
                                            _scanners[((IFileSystemStore)node.Tag).FS].StopScan();
                                            _deletedViewers[((IFileSystemStore)node.Tag).FS].state_ScanFinished(sender, e);
                                           

                                        }
                                        catch
                                        {

                                            btnScanAll.Tag = "0";
                                            btnScanAll.Text = scan;
                                            btnScanAll.Font = new System.Drawing.Font(btnScanAll.Font.FontFamily, 40F, System.Drawing.FontStyle.Bold);
                                            lbfilename.Text = finished;
                                            btnScanAll.Enabled = true;
                                            browser.Enabled = true;
                                            cbscan.Enabled = true;

                                        }

                                    }
                                    // Back to 1 so the next start press can run again.
                                    _count = 1;

                                }
                            }
                        }
                        else if (!cbscan.Checked && this.tbfolderbr.Text == "" && btnScanAll.Enabled)
                        {


                            // Single-disk mode. Any exception here, for example from no node being
                            // selected, reaches the catch, which restores the idle controls, shows
                            // Message16 and resets click.
                            DeleteFileViewName.IsChecked = false;
                           
                            

                            try
                            {
                                if ((string)btnScanAll.Tag == "0")
                                {
                                    btnScanAll.Text = stop;
                                    lbfilename.Text = "";
                                    browser.Enabled = false;
                                    cbscan.Enabled = false;
                               
                                    (sender as Button).Enabled = false;
                                    // A disk root (selected image "HDD1") gets an empty
                                    // SelectedFilePath; a folder gets its full path with a
                                    // trailing backslash, such as "C:\Windows\".
                                    if (diskTree.SelectedNode.SelectedImageKey == "HDD1")
                                    {
                                        DeleteFileViewName.SelectedFilePath = "";
                                    }
                                    else
                                    {
                                        DeleteFileViewName.SelectedFilePath =  diskTree.SelectedNode.FullPath.Replace("\\\\","\\") + "\\";
                                    }
                                    Scanner.FileName = FileName;
                                    Scanner.NodePath = SelectedNodePath;

                                    System.Threading.Thread.Sleep(3000);
                                   
                                    btnScanAll.Enabled = true;
                                    btnScanAll.Tag = "1";
                                    if (_count < 2 && btnScanAll.Enabled == true)
                                    {
                                     
                                        // No SetFileSystem call is needed here because
                                        // diskTree_AfterSelect already created this node's scanner
                                        // and viewer when the node was selected.
                                        _scanners[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].StartScanName();
                                        
                                        _deletedViewers[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].Filter();
                                      
                                        _count++;
                                        btnScanAll.Focus();
                                    }



                                }
                                else
                                {
                                    btnScanAll.Text = stopping;
                                    btnScanAll.Font = new System.Drawing.Font(btnScanAll.Font.FontFamily, 26F, System.Drawing.FontStyle.Bold);

                                    (sender as Button).Enabled = false;
                                    System.Threading.Thread.Sleep(2000);
                                    btnScanAll.Tag = "3";
                                    // As in the all-disks branch, only a run this control started
                                    // (_count 2) is stopped, and the viewer is finished with
                                    // state_ScanFinished.
                                    if (_count == 2)
                                    {
                                       
                                        _scanners[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].StopScan();
                                        _deletedViewers[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].state_ScanFinished(sender, e);
                                        _count = 1;
                                        btnScanAll.Focus();
                                        GC.Collect();
                                    }
                                }
                             
                            }
                            catch
                            {
                                browser.Enabled = true;
                                btnScanAll.Enabled = true;
                                btnScanAll.Text = scan;
                                btnScanAll.Tag = "0";
                                cbscan.Enabled = true;
                                MessageBox(Message16);
                                click = 0;
                           
                            }
                        }
                        else if (!cbscan.Checked && this.tbfolderbr.Text != "" && btnScanAll.Enabled)
                        {
                          
                            
                            // Browsed-folder mode. The folder's drive is found by matching node
                            // text against the three-character drive prefix. If no disk matches,
                            // or it has no readable file system, nothing happens.
                            DeleteFileViewName.IsChecked = false;
                            foreach (TreeNode node in diskTree.Nodes)
                            {
                           
                                if (node.Text == disk && ((IFileSystemStore)node.Tag).FS != null)
                                {
                                    // With disk like "D:\", the match is the drive's node. The
                                    // tree selection is cleared, the viewer path becomes the
                                    // folder's last segment and the scanner path becomes the full
                                    // browsed path.
                                    diskTree.SelectedNode = null;
                                    DeleteFileViewName.SelectedFilePath = name;
                                    Scanner.NodePath = link;
                                    
                                    SetFileSystem((IFileSystemStore)node.Tag);

                                    if ((string)btnScanAll.Tag == "0")
                                    {
                                        btnScanAll.Text = stop;
                                        lbfilename.Text = "";
                                        browser.Enabled = false;
                                        btnScanAll.Enabled = false;
                                        cbscan.Enabled = false;
                                        // The same three-second wait as the other start paths,
                                        // with the button disabled meanwhile.
                                        System.Threading.Thread.Sleep(3000);
                                        btnScanAll.Enabled = true;
                                        btnScanAll.Tag = "1";
                                        if (_count < 2 && btnScanAll.Enabled == true)
                                        {
                                            _scanners[((IFileSystemStore)node.Tag).FS].StartScanName();
                                            _deletedViewers[((IFileSystemStore)node.Tag).FS].Filter();
                                            _count++;
                                        }
                                       
                                    }
                                    else
                                    {
                                        btnScanAll.Text = stopping;
                                        btnScanAll.Font = new System.Drawing.Font(btnScanAll.Font.FontFamily, 26F, System.Drawing.FontStyle.Bold);


                                        (sender as Button).Enabled = false;
                                        System.Threading.Thread.Sleep(2000);
                                        btnScanAll.Tag = "3";
                                        if (_count == 2)
                                        {
                                            _scanners[((IFileSystemStore)node.Tag).FS].StopScan();
                                            _deletedViewers[((IFileSystemStore)node.Tag).FS].state_ScanFinished(sender, e);
                                            _deletedViewers[((IFileSystemStore)node.Tag).FS].Filter();
                                            _count = 1;
                                            GC.Collect();
                                        }
                                    
                                    }
                                    // Only the first matching disk is handled.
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
           GC.Collect();

        }
        /// <summary>
        /// Clears each viewer's file list. A disk with no file system or no viewer makes the lookup
        /// throw, and that disk is skipped.
        /// </summary>
        private void ClearItem()
        {
            foreach (TreeNode node in diskTree.Nodes)
            {

                try
                {
                    if (_deletedViewers[((IFileSystemStore)node.Tag).FS]._files.Count > 0)
                    {
               
                        _deletedViewers[((IFileSystemStore)node.Tag).FS]._files.Clear();
                    }
                }
                catch
                {
                    continue;
                    
                }

            }
        }
        /// <summary>
        /// Shows a volume's viewer, creating its Scanner and viewer the first time that file system
        /// is seen, and ignores volumes without a file system. The previous viewer is hidden first.
        /// Choosing the same file system twice hides and re-shows the same viewer, so it ends up
        /// visible. The language is reapplied on each call, so a viewer created earlier picks up
        /// the current _locale and _rsname.
        /// </summary>
        private void SetFileSystem(IFileSystemStore logicalDisk)
        {
            if (logicalDisk.FS != null)
            {
                //newFs == null ==> chosen disk for scanning does not contain any file systems
                if (!_scanners.ContainsKey(logicalDisk.FS)) //FileSystems are added whenever a special disk is chosen for the FIRST time
                {

                    // The scanner receives the disk's display string and its file system; the
                    // viewer is built over that scanner and placed in the right pane.
                    _scanners[logicalDisk.FS] = new Scanner(logicalDisk.ToString(), logicalDisk.FS);
                    _deletedViewers[logicalDisk.FS] = new DeleteFileViewName(_scanners[logicalDisk.FS]);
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
        /// Places a viewer in the right pane with a 12-pixel margin on each side. With the designer
        /// sizes (876 wide, splitter at 243 and 1 wide, 568 high), Panel2 is 632 by 568, so the
        /// viewer is 608 by 544 at (12, 12).
        /// </summary>
        private void AddDeletedFileViewer(DeleteFileViewName viewer)
        {
            // Added last, the viewer sits at the back of Panel2's z-order, so the filter label,
            // filter box and progress bar over its top and bottom stay in front.
            splitContainer1.Panel2.Controls.Add(viewer);

            // Put the file viewer in the center of the split panel:
            int PAD = 12;

            viewer.Top = viewer.Left = PAD;
            viewer.Width = splitContainer1.Panel2.Width - PAD * 2;
            viewer.Height = splitContainer1.Panel2.Height - PAD * 2;
            viewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right; // This keeps the panel in the center of the split panel, even if the splitter moves
            viewer.switch_language(_locale, _rsname);
            viewer.Refresh();
        }



        /// <summary>
        /// Refuses mouse selection while a scan runs or stops (Tag not "0"). It refuses any
        /// selection of a volume without a file system, including one made from code, so a selected
        /// node always carries a file system.
        /// </summary>
        private void diskTree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {

            if ((e.Action == TreeViewAction.ByMouse && (string)btnScanAll.Tag != "0" )|| ((IFileSystemStore)e.Node.Tag).FS == null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Ticking cbscan here raises cbscan_CheckedChanged, which shows the checkboxes and checks
        /// every disk, so the control starts in all-disks mode.
        /// </summary>
        private void FrmFileName_Load(object sender, EventArgs e)
        {
            LoadLogicalDisks();
            cbscan.Checked = true;
        }


        /// <summary>
        /// Lists a node's subfolders when the node is expanded and replaces any placeholder child.
        /// </summary>
        private void diskTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Expansion is refused while a scan is running or stopping (Tag not "0"). Expanding
            // reports TreeViewAction.Expand, never ByMouse, so a click on the glyph still expands.
            if ((e.Action == TreeViewAction.ByMouse || (string)btnScanAll.Tag != "0"))
            {
                e.Cancel = true;

            }
            else
            {
                // Remove all nodes first
                e.Node.Nodes.Clear();

                if (e.Node.Nodes.Count == 1) e.Node.Nodes.RemoveAt(0);

                // We have everything cleared, scan for directories now
                if (e.Node.Nodes.Count == 0)
                {
                    string[] dirs = null;
                    try
                    {

                        // Any error, such as denied access, shows its message and leaves the node
                        // with no children, since they were cleared above.
                        dirs = Directory.GetDirectories(e.Node.FullPath);
                        Array.Sort(dirs);
                    }
                    catch (Exception ex)
                    {
                        MessageBox(ex.Message);
                    }
                    if (dirs == null) return;
                    for (int i = 0; i < dirs.Length; i++)
                    {
                        string dir = dirs[i];

                        // Add node
                        TreeNode newNode = new TreeNode(Path.GetFileName(dir));
                        // Names containing "$" are not listed. Child nodes share the disk's Tag,
                        // so a selected folder reaches the same scanner and viewer as its disk.
                        if (!newNode.Text.Contains("$"))
                        {
                            newNode.Tag = e.Node.Tag;
                            newNode.ImageKey = "folder";
                            newNode.SelectedImageKey = "folder1";
                            e.Node.Nodes.Add(newNode);

                        }
                        try
                        {
                            string[] subDirs = Directory.GetDirectories(dirs[i]);
                            // A "Temp" child gives folders that have subfolders an expand glyph,
                            // and the next expansion clears it. Errors from this lookup are
                            // ignored.
                            if (subDirs.Length != 0) newNode.Nodes.Add("Temp");
                        }
                        catch
                        {

                        }
                    }
                }

            }
        }

        /// <summary>
        /// Shows the placeholder in gray italics when the box is empty or already holds it;
        /// otherwise it shows black regular text.
        /// </summary>
        private void UpdateFilterTextBox()
        {
            if (tbFilter.Text.Length == 0 || tbFilter.Text == EMPTY_FILTER_TEXT)
            {
                tbFilter.Text = EMPTY_FILTER_TEXT;
                tbFilter.ForeColor = Color.Gray;
                tbFilter.Font = new System.Drawing.Font(tbFilter.Font, FontStyle.Italic);
            }
            else
            {
                tbFilter.ForeColor = Color.Black;
                tbFilter.Font = new System.Drawing.Font(tbFilter.Font, FontStyle.Regular);
            }
        }

        private void tbFilter_Leave(object sender, EventArgs e)
        {
            UpdateFilterTextBox();
        }

        private void tbFilter_Enter(object sender, EventArgs e)
        {
            // On focus, the placeholder is removed so the user types into an empty box.
            if (tbFilter.Text.Length == 0 || tbFilter.Text == EMPTY_FILTER_TEXT)
            {
                tbFilter.Text = "";
                tbFilter.ForeColor = Color.Black;
                tbFilter.Font = new System.Drawing.Font(tbFilter.Font, FontStyle.Regular);
            }
        }

        private void tbFilter_TextChanged(object sender, EventArgs e)
        {
            // While Tag is "1", typing does not reach Scanner, so the running scan keeps the name
            // it started with.
            if ((string)btnScanAll.Tag == "1")
                return;
            
            Scanner.FileName = FileName;
        }

        /// <summary>
        /// Picks a folder for browsed-folder mode. For "D:\Photos\Trips", disk is "D:\", name is
        /// "Trips" and link is the full path. A drive root such as "D:\" gives an empty name, so
        /// tbfolderbr stays empty and the scan button uses single-disk mode.
        /// </summary>
        private void browser_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            if (fd.ShowDialog() == DialogResult.OK)
            {
                disk = fd.SelectedPath.Substring(0, 3);
                int lastIndexOfSlash = fd.SelectedPath.LastIndexOf(@"\");
                name = fd.SelectedPath.Substring(lastIndexOfSlash + 1);
                link = fd.SelectedPath;
                tbfolderbr.Text = name;
                lbfilename.Text = fd.SelectedPath;

            }
            fd.Dispose();
        }

        /// <summary>
        /// Ignored during a scan. Ticking shows the checkboxes, checks every node and disables
        /// browsing. Unticking unchecks every node and hides the checkboxes. Both paths set Checked
        /// from code, so diskTree_AfterCheck does not count those changes.
        /// </summary>
        private void cbscan_CheckedChanged(object sender, EventArgs e)
        {
            if ((string)btnScanAll.Tag == "0")
            {
                if (cbscan.Checked)
                {

                    browser.Enabled = false;
                    this.tbfolderbr.Text = "";
                    diskTree.CheckBoxes = true;

                    CheckAllChildren(diskTree.Nodes);
                    // All disks are checked again, so the count of mouse unchecks starts over.
                    count_check = 0;

                }
                else
                {

                    browser.Enabled = true;
                    UnCheckAllChildren(diskTree.Nodes);
                    diskTree.CheckBoxes = false;

                }
            }
            
        }

        /// <summary>
        /// Shows a balloon with the full browsed path, titled with the localized folder text, but
        /// only after a folder has been chosen.
        /// </summary>
        private void tbfolderbr_MouseHover(object sender, EventArgs e)
        {

            Control ctl = this.GetChildAtPoint(this.tbfolderbr.Location);
            if (ctl != null)
            {
                if (tbfolderbr.Text.Length > 0)
                {

                    tt.ToolTipTitle = folder;
                    tt.ToolTipIcon = ToolTipIcon.Info;
                    tt.UseFading = true;
                    tt.UseAnimation = true;
                    tt.IsBalloon = true;
                    tt.ShowAlways = true;
                    tt.AutoPopDelay = 1000;
                    tt.InitialDelay = 500;
                    tt.ReshowDelay = 500;
                    tt.SetToolTip(this.tbfolderbr, link);
                }

            }
            
        }

        private void tbfolderbr_MouseLeave(object sender, EventArgs e)
        {
            tt.Hide(tbfolderbr);
        }

        /// <summary>
        /// Checks each node and, recursively, every child loaded so far.
        /// </summary>
        private void CheckAllChildren(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                node.Checked = true;

                CheckChildren(node, true);
            }
        }

        private void FrmFileName_Leave(object sender, EventArgs e)
        {
            GC.Collect();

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
        /// Depth-first: a node's children are set before the node itself.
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
        /// Mouse check changes are refused while a scan runs or stops.
        /// </summary>
        private void diskTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Action == TreeViewAction.ByMouse && (string)btnScanAll.Tag != "0")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Counts only mouse changes made while idle. With three disks, unchecking all three brings
        /// count_check to 3, which unticks cbscan; that hides the checkboxes and resets the count.
        /// </summary>
        private void diskTree_AfterCheck(object sender, TreeViewEventArgs e)
        {

            if (e.Action == TreeViewAction.ByMouse && (string)btnScanAll.Tag == "0")
            {
                if (!e.Node.Checked)
                {
                    count_check++;

                }
                else if (e.Node.Checked && count_check > 0)
                {
                    count_check--;
                }
                if (count_check == diskTree.Nodes.Count)
                {
                    cbscan.Checked = false;
                    count_check = 0;
                }
            }
        
        }

        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {
            
        }

        /// <summary>
        /// Stops the scan this control started, matching the current mode: all disks, the selected
        /// disk, or the browsed folder's disk.
        /// </summary>
        public void StopScanningWhenFormLeave(object sender, EventArgs e)
        {
            if (cbscan.Checked)
            {
                this.BeginInvoke(new System.Action(() => { transparentLabel1.Visible = false; }));

                DeleteFileViewName.IsChecked = false;
                AllName_Timer.Stop();
                progressBar1.Hide();
                progressBar1.Value = 0;

                // Every disk is stopped. A disk without a scanner throws, and the catch restores
                // the idle button text and status label.
                foreach (TreeNode node in diskTree.Nodes)
                {

                    try
                    {

                        _scanners[((IFileSystemStore)node.Tag).FS].StopScan();
                        _deletedViewers[((IFileSystemStore)node.Tag).FS].state_ScanFinished(sender, e);

                        GC.Collect();

                    }
                    catch
                    {

                        btnScanAll.Tag = "0";
                        btnScanAll.Text = scan;
                        lbfilename.Text = finished;

                    }

                }


            }
            else
            {

                // Without a browsed folder, this acts on the selected node. With none selected, no
                // scan can have started.
                if (this.tbfolderbr.Text == "")
                {
                    if (diskTree.SelectedNode == null) return;

                    _scanners[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].StopScan();
                    _deletedViewers[((IFileSystemStore)diskTree.SelectedNode.Tag).FS].state_ScanFinished(sender, e);
                    _count = 1;
                    GC.Collect();
                }
                else
                {

                    foreach (TreeNode node in diskTree.Nodes)
                    {
                        // A browsed disk that was never scanned has no scanner to stop.
                        if (node.Text == disk && ((IFileSystemStore)node.Tag).FS != null
                            && _scanners.ContainsKey(((IFileSystemStore)node.Tag).FS))
                        {
                            _scanners[((IFileSystemStore)node.Tag).FS].StopScan();
                            _deletedViewers[((IFileSystemStore)node.Tag).FS].state_ScanFinished(sender, e);
                            _deletedViewers[((IFileSystemStore)node.Tag).FS].Filter();
                            _count = 1;
                        }

                    }


                }



            }




        }
        /// <summary>
        /// Shows a modal Dialog centered on its parent and passes it the localized warning string.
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. btnScanAll.Tag starts at "0", the idle state that every handler checks.
        /// AllName_Timer sets no Interval, so it keeps the Windows Forms default of 100 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFileName));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.transparentLabel1 = new UndoIt.RangeTree.TransparentLabel();
            this.tbfolderbr = new System.Windows.Forms.TextBox();
            this.cbscan = new System.Windows.Forms.CheckBox();
            this.browser = new System.Windows.Forms.Button();
            this.btnScanAll = new System.Windows.Forms.Button();
            this.diskTree = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tbFilter = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbfilename = new System.Windows.Forms.Label();
            this.AllName_Timer = new System.Windows.Forms.Timer(this.components);
            this.label1 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.transparentLabel1);
            this.splitContainer1.Panel1.Controls.Add(this.tbfolderbr);
            this.splitContainer1.Panel1.Controls.Add(this.cbscan);
            this.splitContainer1.Panel1.Controls.Add(this.browser);
            this.splitContainer1.Panel1.Controls.Add(this.btnScanAll);
            this.splitContainer1.Panel1.Controls.Add(this.diskTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.tbFilter);
            this.splitContainer1.Panel2.Controls.Add(this.progressBar1);
            this.splitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel2_Paint);
            this.splitContainer1.Size = new System.Drawing.Size(876, 568);
            this.splitContainer1.SplitterDistance = 243;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // transparentLabel1
            // 
            this.transparentLabel1.BackColor = System.Drawing.Color.Transparent;
            this.transparentLabel1.Location = new System.Drawing.Point(12, 10);
            this.transparentLabel1.Name = "transparentLabel1";
            this.transparentLabel1.Opacity = 50;
            this.transparentLabel1.Size = new System.Drawing.Size(58, 416);
            this.transparentLabel1.TabIndex = 22;
            this.transparentLabel1.TransparentBackColor = System.Drawing.Color.Snow;
            this.transparentLabel1.Visible = false;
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
            this.tbfolderbr.TabIndex = 33;
            this.tbfolderbr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbfolderbr.MouseLeave += new System.EventHandler(this.tbfolderbr_MouseLeave);
            this.tbfolderbr.MouseHover += new System.EventHandler(this.tbfolderbr_MouseHover);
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
            this.cbscan.TabIndex = 22;
            this.cbscan.Text = "Select All Disks";
            this.cbscan.UseVisualStyleBackColor = false;
            this.cbscan.CheckedChanged += new System.EventHandler(this.cbscan_CheckedChanged);
            // 
            // browser
            // 
            this.browser.BackColor = System.Drawing.Color.White;
            this.browser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("browser.BackgroundImage")));
            this.browser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.browser.FlatAppearance.BorderSize = 0;
            this.browser.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.browser.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.browser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.browser.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(150)))), ((int)(((byte)(243)))));
            this.browser.Location = new System.Drawing.Point(15, 457);
            this.browser.Name = "browser";
            this.browser.Size = new System.Drawing.Size(78, 25);
            this.browser.TabIndex = 21;
            this.browser.Text = "Browse...";
            this.browser.UseVisualStyleBackColor = false;
            this.browser.Click += new System.EventHandler(this.browser_Click);
            // 
            // btnScanAll
            // 
            this.btnScanAll.BackColor = System.Drawing.Color.White;
            this.btnScanAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnScanAll.BackgroundImage")));
            this.btnScanAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnScanAll.FlatAppearance.BorderSize = 0;
            this.btnScanAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnScanAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnScanAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScanAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnScanAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(136)))), ((int)(((byte)(229)))));
            this.btnScanAll.Location = new System.Drawing.Point(11, 489);
            this.btnScanAll.Name = "btnScanAll";
            this.btnScanAll.Size = new System.Drawing.Size(220, 75);
            this.btnScanAll.TabIndex = 4;
            this.btnScanAll.Tag = "0";
            this.btnScanAll.Text = "Scan";
            this.btnScanAll.UseVisualStyleBackColor = false;
            this.btnScanAll.Click += new System.EventHandler(this.btnScanAll_Click);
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
            this.diskTree.TabIndex = 1;
            this.diskTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.diskTree_BeforeCheck);
            this.diskTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.diskTree_AfterCheck);
            this.diskTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.diskTree_BeforeExpand);
            this.diskTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.diskTree_BeforeSelect);
            this.diskTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.diskTree_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.Tag = "";
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "HDD1");
            this.imageList1.Images.SetKeyName(1, "folder");
            this.imageList1.Images.SetKeyName(2, "HDD");
            this.imageList1.Images.SetKeyName(3, "folder1");
            // 
            // tbFilter
            // 
            this.tbFilter.BackColor = System.Drawing.Color.White;
            this.tbFilter.Border.Class = "TextBoxBorder";
            this.tbFilter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFilter.DisabledBackColor = System.Drawing.Color.White;
            this.tbFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFilter.ForeColor = System.Drawing.Color.Black;
            this.tbFilter.Location = new System.Drawing.Point(134, 10);
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.PreventEnterBeep = true;
            this.tbFilter.Size = new System.Drawing.Size(459, 22);
            this.tbFilter.TabIndex = 22;
            this.tbFilter.TextChanged += new System.EventHandler(this.tbFilter_TextChanged);
            this.tbFilter.Enter += new System.EventHandler(this.tbFilter_Enter);
            this.tbFilter.Leave += new System.EventHandler(this.tbFilter_Leave);
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.Color.White;
            this.progressBar1.Location = new System.Drawing.Point(10, 519);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(593, 34);
            this.progressBar1.TabIndex = 21;
            this.progressBar1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lbfilename);
            this.panel1.Location = new System.Drawing.Point(0, 570);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(876, 31);
            this.panel1.TabIndex = 1;
            // 
            // lbfilename
            // 
            this.lbfilename.AutoSize = true;
            this.lbfilename.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbfilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbfilename.ForeColor = System.Drawing.Color.White;
            this.lbfilename.Location = new System.Drawing.Point(10, 6);
            this.lbfilename.Name = "lbfilename";
            this.lbfilename.Size = new System.Drawing.Size(0, 16);
            this.lbfilename.TabIndex = 0;
            // 
            // AllName_Timer
            // 
            this.AllName_Timer.Tick += new System.EventHandler(this.AllName_TimerTick);
            // 
            // label1
            // 
            this.label1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 23);
            this.label1.TabIndex = 23;
            this.label1.Text = "File Name :";
            this.label1.WordWrap = true;
            // 
            // FrmFileName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(71)))), ((int)(((byte)(150)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Name = "FrmFileName";
            this.Size = new System.Drawing.Size(879, 604);
            this.Load += new System.EventHandler(this.FrmFileName_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
