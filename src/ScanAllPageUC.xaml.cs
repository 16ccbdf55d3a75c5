/*
 * Drives a WPF page that scans logical volumes for deleted-file records, lists them in a grid and
 * saves chosen files elsewhere. When the page loads, background threads marshal onto the
 * dispatcher to build the drive tree, the progress bar and the chance-of-recovery filter buttons.
 * A scan creates one Scanner per drive and runs the selected drives one after another, because
 * State_ScanFinished starts the next unscanned drive each time one finishes. Each reported record
 * passes through AddUndeleteFile, which applies the folder, date, recovery-chance, name and
 * file-type filters before adding a row to App.undeleteList, and FilterMatches reruns those
 * filters over the stored App.iNodeMetadataList. Saving pushes nodes into a FileSavingQueue, with
 * a confirmation step when the destination is on the source drive.
 */
using KFS.DataStream;
using KFS.Disks;
using KFS.FileSystems;
using KFS.FileSystems.NTFS;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Path = System.IO.Path;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace UndoIt
{
    /// <summary>
    /// Interaction logic for ScanAllPage.xaml
    /// </summary>
    public partial class ScanAllPageUC : UserControl
    {
        #region Variables
        /// <summary>
        /// Every non-CD volume found by LoadLogicalDisk. It stays null until that thread assigns
        /// it, which is why the scan button is only enabled at the end of loading.
        /// </summary>
        private List<TreeViewItemDisk> treeViewItemObjList;
        /// <summary>
        /// Drives taking part in the current scan, rebuilt by StartScan. State_ScanFinished walks
        /// this list to chain the scans.
        /// </summary>
        private List<TreeViewItemDisk> treeViewItemObjSelectedList;
        /// <summary>
        /// Caches one ExtensionInfo per extension string, so each extension is looked up once. An
        /// unreadable name is stored under the empty-string key.
        /// </summary>
        private Dictionary<string, ExtensionInfo> extensionMap = new Dictionary<string, ExtensionInfo>();
        /// <summary>
        /// Extensions hidden unless the user asks for system files. Comparison is against the
        /// upper-cased extension, so ".exe" and ".EXE" both match.
        /// </summary>
        private HashSet<string> _systemFileExtensions = new HashSet<string> { ".DLL", ".TMP", ".CAB", ".LNK", ".LOG", ".EXE", ".XML", ".INI" };
        private System.Windows.Controls.ContextMenu contextMenuCOR;
        /// <summary>
        /// Maps each recovery status to the text shown in the grid's chance-of-recovery column.
        /// </summary>
        private Dictionary<FileRecoveryStatus, string> recoveryDescriptions = new Dictionary<FileRecoveryStatus, string>
        {
            { FileRecoveryStatus.Unknown, "unknown" },
            { FileRecoveryStatus.Resident, "excellent" },
            { FileRecoveryStatus.Recoverable, "good" },
            { FileRecoveryStatus.MaybeOverwritten, "calculating_dot" },
            { FileRecoveryStatus.PartiallyOverwritten, "bad_1" },
            { FileRecoveryStatus.Overwritten, "bad_2" }
        };
        private ProgressBarCustom progressBarScan;
        /// <summary>
        /// Folder to restrict results to. When it is empty, StartsWith("") is true for every path,
        /// so nothing is filtered out by folder.
        /// </summary>
        private string folderPath = "";
        /// <summary>
        /// Search text, lower-cased by txbSearch_TextChanged. Empty text matches every name.
        /// </summary>
        private string filter = string.Empty;
        private bool isShowSystemUnknownFileTypes;
        /// <summary>
        /// Set by the cancel button and read by the FilterMatches loop, so one cancel stops both
        /// the scanners and a running refilter.
        /// </summary>
        private bool isCancelFilter;
        private Thread filterMatchesThread;
        /// <summary>
        /// Guard that, together with the thread's IsAlive check, keeps only one refilter pass
        /// running.
        /// </summary>
        private bool isFilterMatches;
        private Thread createProgressBarScanThread;
        private Thread createCORFilterToolThread;
        private bool isCreateMoreFilterCORTool;
        private bool isAddedMoreFilterCORTool;
        private Thread loadLogicalDiskThread;
        /// <summary>
        /// Filters in creation order. The first four get toolbar buttons and the rest appear in the
        /// More context menu, so code that uses index 4 depends on this order.
        /// </summary>
        private List<Filter> filterCORList = new List<Filter>();
        private List<Filter> filterCORSelectedList = new List<Filter>();
        private FileSavingQueue fileSavingQueue = new FileSavingQueue();
        /// <summary>
        /// Files waiting to be saved while the same-drive warning is showing. It is read again by
        /// HandleWarningSaveFileSignal.
        /// </summary>
        private List<Undelete> UndeleteListRecovery = new List<Undelete>();
        #endregion
        #region Initialize
        public ScanAllPageUC()
        {
            InitializeComponent();
            headerPageUC.tblTitle.SetResourceReference(TextBlock.TextProperty, "scan_all");
            // The grid binds straight to the shared App.undeleteList, so every Add, Remove or
            // Clear on that collection shows up in the grid at once.
            dtgUndeleteFile.ItemsSource = App.undeleteList;
        }

        /// <summary>
        /// Resets the shared App counters and lists when the page closes. Because the grid is bound
        /// to App.undeleteList, clearing it also empties the grid.
        /// </summary>
        private void HandledBackToHomeSignal(object sender, RoutedEventArgs e)
        {
            /* Back to home page */
            grdScanAllPage.Visibility = Visibility.Collapsed;

            /* Clear list */
            App.totalFiles = 0;
            App.totalFilesScanned = 0;
            App.iNodeMetadataList.Clear();
            App.undeleteList.Clear();

            /* Reset data */
            runTotalFile.Text = "0";
            // progressBarScan is created by a dispatcher call queued from CreateProgressBarScan,
            // so this line assumes the page has finished loading.
            progressBarScan.PerCompleted = 0;
        }
        #endregion

        #region Event
        /// <summary>
        /// Each of these calls starts a thread that queues its work on the dispatcher. That work
        /// runs only after this handler returns, so the tree, progress bar and filters are not
        /// built yet when it exits.
        /// </summary>
        private void scanAllPageUC_Loaded(object sender, RoutedEventArgs e)
        {
            /* Load Logical Disk */
            LoadLogicalDisk();

            /* Progress bar scan */
            CreateProgressBarScan();

            /* COR filter tool */
            CreateCORFilterTool();
        }

        /// <summary>
        /// When Scan now is pressed, to scan the files on your drives
        /// </summary>
        private void btnScanNow_Click(object sender, RoutedEventArgs e)
        {
            /* Reset data */
            grdLoading.Visibility = Visibility.Visible;
            // Resets every counter and visible total, then starts the first drive. Results from an
            // earlier scan are discarded, not merged.
            tblPercent.Visibility = Visibility.Collapsed;
            runTotalFile.Text = "0";
            tblCurrentFileScan.Visibility = Visibility.Visible;
            tblCurrentFileScan.Text = "";
            progressBarScan.PerCompleted = 0;
            isCancelFilter = false;
            App.totalFilesScanned = 0;
            App.totalFiles = 0;
            App.iNodeMetadataList.Clear();
            App.undeleteList.Clear();

            /* Refresh scanner */
            treeViewItemObjList.ForEach(trv =>
            {
                // IsScanned = false lets State_ScanFinished chain through every drive again.
                trv.IsScanned = false;
                // A fresh Scanner per click. Its handlers are removed before being added so each
                // event has exactly one subscription.
                trv.Scanner = new Scanner(((IFileSystemStore)trv.Disk).FS);
                trv.Scanner.fileScannedDelegate -= INodeMetadata_Added;
                trv.Scanner.fileScannedDelegate += INodeMetadata_Added;
                trv.Scanner.progressScannedDelegate -= PerProgress_Scanned;
                trv.Scanner.progressScannedDelegate += PerProgress_Scanned;
                trv.Scanner.ScanFinished -= State_ScanFinished;
                trv.Scanner.ScanFinished += State_ScanFinished;
            });

            /* Recovery of Option */
            filterCORSelectedList = filterCORList?.FindAll(x => x.IsSelected);

            /* Start Scan */
            StartScan();
        }
        #endregion

        #region Feature
        /// <summary>
        /// Start scanning
        /// </summary>
        private void StartScan()
        {
            /* Find a list of selected disks to scan */
            treeViewItemObjSelectedList = treeViewItemObjList.FindAll(x => x.IsChecked);

            /* Checked folder path or add disk if the folder path is on another disk */
            if (!string.IsNullOrWhiteSpace(folderPath))
            {
                // Takes the drive root of the chosen folder, e.g. "D:\Photos\Trip" gives IndexOf 2
                // and Substring(0, 3) = "D:\". That root is compared with DrivePath values of the
                // form "D:\".
                string rootPath = folderPath.Substring(0, folderPath.IndexOf("\\") + 1);
                // Only an unchecked drive is added here. A checked drive is already in the list,
                // so this does not create a duplicate.
                var treeViewItem = treeViewItemObjList.Find(x => x.DrivePath == rootPath && !x.IsChecked);
                if (treeViewItem != null)
                {
                    treeViewItemObjSelectedList.Add(treeViewItem);
                }
            }

            // FindAll never returns null, so this branch is always taken once a list exists.
            if (treeViewItemObjSelectedList != null)
            {
                /* Get the total number of file for each selected disk scanning */
                treeViewItemObjSelectedList.ForEach((_treeViewItemDisk) =>
                {
                    // An unchecked drive here can only have come from the folder path. Its scanner
                    // is told this, and AddUndeleteFile then keeps only records under folderPath.
                    _treeViewItemDisk.Scanner.isDriveChecked = _treeViewItemDisk.IsChecked;
                    IFileSystem fs = ((IFileSystemStore)_treeViewItemDisk.Disk).FS;
                    if (fs is FileSystemNTFS)
                    {
                        var fsNTFS = fs as FileSystemNTFS;
                        // Estimates the record count as MFT length divided by record size. For
                        // example, a 1,048,576-byte MFT with 2 sectors per record of 512 bytes
                        // gives 1,048,576 / 1024 = 1024 records. Non-NTFS volumes add nothing.
                        _treeViewItemDisk.TotalFileCanScan = fsNTFS.MFT.StreamLength / (ulong)(fsNTFS.SectorsPerMFTRecord * fsNTFS.BytesPerSector);
                        App.totalFiles += _treeViewItemDisk.TotalFileCanScan;
                    }
                });

                /* Scanning operations */
                if (App.totalFiles > 0)
                {
                    // Starts the chain. This call picks the first unscanned drive, and each
                    // drive's ScanFinished event then calls the method again for the next one.
                    State_ScanFinished(null, null);
                }
                else
                {
                    // With a total of zero, either nothing was selected or no selected drive is
                    // NTFS, so the page shows the nothing-to-scan notice and no scan starts.
                    grdLoading.Visibility = Visibility.Collapsed;
                    tblCurrentFileScan.Visibility = Visibility.Collapsed;
                    notificationUC.grdNotification.Visibility = Visibility.Visible;
                    notificationUC.tblNotification.Text = this.FindResource("you_have_not_slected_any_disk_or_folder_yet_or_file_not_found").ToString();
                }
            }
        }

        /// <summary>
        /// Scanner callback for each record found. AddUndeleteFile moves the work onto the UI
        /// thread itself, so this can be called from the scanner's thread.
        /// </summary>
        private void INodeMetadata_Added(INodeMetadata _nodeMetadata)
        {
            /* Update add file to the list */
            AddUndeleteFile(_nodeMetadata);
        }

        /// <summary>
        /// Rebuilds the visible list from every stored record using the current filters. It runs on
        /// a worker thread so the UI stays responsive. A request made while a pass is still running
        /// is dropped, not queued.
        /// </summary>
        private void FilterMatches()
        {
            if (filterMatchesThread == null || !filterMatchesThread.IsAlive)
            {
                if (!isFilterMatches)
                {
                    filterMatchesThread = new Thread(() =>
                    {
                        isFilterMatches = true;
                        isCancelFilter = false;
                        // Takes a new snapshot of the selected recovery filters, so filter button
                        // changes take effect on this pass.
                        filterCORSelectedList = filterCORList?.FindAll(x => x.IsSelected);
                        this.Dispatcher.Invoke(() =>
                        {
                            /* Clear all files in list */
                            grdLoading.Visibility = Visibility.Visible;
                            App.undeleteList.Clear();
                            runTotalFile.Text = App.undeleteList.Count.ToString();
                        });
                        // Stored as a double so the percentage below uses floating-point division.
                        // For example, i = 3 and total = 8 gives 37.5, shown as 38.
                        double total = App.iNodeMetadataList.Count;
                        for (int i = 0; i < total; i++)
                        {
                            // Each call waits on Dispatcher.Invoke, so rows are added one at a
                            // time in the same order as App.iNodeMetadataList.
                            AddUndeleteFile(App.iNodeMetadataList[i]);
                            this.Dispatcher.Invoke(new Action(delegate
                            {
                                // i is captured by the delegate, but Invoke runs it synchronously,
                                // so the value read here is the current one.
                                runPercent.Text = Math.Ceiling(i * 100 / total).ToString();
                            }));
                            // Checked after each record, so a cancel stops at most one record
                            // later. Rows already added stay in the list.
                            if (isCancelFilter)
                            {
                                break;
                            }
                        }
                        this.Dispatcher.Invoke(() =>
                        {
                            /* All scanning process completed */
                            grdLoading.Visibility = Visibility.Collapsed;
                        });
                        // Cleared at the end of the thread body so the next FilterMatches call can
                        // start a new pass.
                        isFilterMatches = false;
                    });
                    filterMatchesThread.Start();
                }
            }
        }

        /// <summary>
        /// Applies the filters in this order: folder, date window, file type known, recovery
        /// chance, name text and system or unknown type. A record is added only if it passes all of
        /// them. The body runs on the UI thread because it touches bound controls and
        /// App.undeleteList.
        /// </summary>
        private void AddUndeleteFile(INodeMetadata _nodeMetadata)
        {
            this.Dispatcher.Invoke(() =>
            {
                var _FSNode = _nodeMetadata.GetFileSystemNode();
                var extension = string.Empty;
                try
                {
                    // An invalid name throws here. The empty extension is then used as the key for
                    // the cache lookup.
                    extension = Path.GetExtension(_nodeMetadata.Name);
                }
                catch (ArgumentException)
                {
                }
                if (!extensionMap.ContainsKey(extension))
                {
                    extensionMap[extension] = new ExtensionInfo(extension);
                }                
                // The cache entry is created even for records that the folder or date checks below
                // will reject.
                var _extensionInfo = extensionMap[extension];
                /* Check file scan */
                if (!_nodeMetadata.IsDriveChecked && !_FSNode.Path.StartsWith(folderPath))
                    return;
                /* Check last time scan */
                switch (Properties.Settings.Default.last_time)
                {
                    // last_time chooses the window: 0 keeps the last 7 days, 1 the last 90 days,
                    // and 2 the last num_year_scan years. Any other value skips the date check.
                    // Each window also rejects timestamps later than now.
                    case 0:
                        if (_nodeMetadata.LastModified < DateTime.Now.AddDays(-7) || _nodeMetadata.LastModified > DateTime.Now)
                            return;
                        break;
                    case 1:
                        if (_nodeMetadata.LastModified < DateTime.Now.AddDays(-90) || _nodeMetadata.LastModified > DateTime.Now)
                            return;
                        break;
                    case 2:
                        if (_nodeMetadata.LastModified < DateTime.Now.AddYears(-Properties.Settings.Default.num_year_scan) || _nodeMetadata.LastModified > DateTime.Now)
                            return;
                        break;
                }
                /* Filter Chance */
                bool isSelectedFilter = filterCORSelectedList?.Find(x => x.FileRecoveryStatus == _nodeMetadata.ChanceOfRecovery) != null ? true : false;
                // Records whose extension has no system name are dropped before the filters for
                // type and name are even applied.
                if (string.IsNullOrEmpty(_extensionInfo.SystemName))
                {
                    return;
                }
                if (isSelectedFilter || filterCORSelectedList == null)
                {
                    // Case-insensitive substring match. filter is already lower-cased, and an
                    // empty filter matches every name.
                    if (_nodeMetadata.Name.ToLower().Contains(filter.ToLower()))
                    {
                        if (!isShowSystemUnknownFileTypes && IsSystemOrUnknownFile(_nodeMetadata))
                            return;

                        /* Add item to list */
                        var undelete = new Undelete()
                        {
                            Icon = _extensionInfo.Image,
                            Name = _nodeMetadata.Name,
                            Extension = _extensionInfo.SystemName,
                            Type = _extensionInfo.FriendlyName,
                            Size = Util.FileSizeToHumanReadableString(_FSNode.Size),
                            LastModified = _nodeMetadata.LastModified.ToString(CultureInfo.CurrentCulture),
                            Path = _FSNode.Path,
                            ChanceOfRecovery = recoveryDescriptions[_nodeMetadata.ChanceOfRecovery],
                            IFileSystemNode = _nodeMetadata.GetFileSystemNode()
                        };
                        // Shows the most recently accepted path as the "current file" text while
                        // the scan runs.
                        tblCurrentFileScan.Text = undelete.Path;
                        App.undeleteList.Add(undelete);
                        runTotalFile.Text = App.undeleteList.Count.ToString();
                    }
                }
            });
        }

        /// <summary>
        /// Both the first call (from StartScan) and each scanner's ScanFinished event land here.
        /// Each call starts exactly one not-yet-scanned drive, so drives are scanned one after
        /// another. Once every drive is marked scanned, the call does nothing.
        /// </summary>
        private void State_ScanFinished(object sender, EventArgs e)
        {
            var treeViewItemObj = treeViewItemObjSelectedList.Find(x => !x.IsScanned);
            if (treeViewItemObj!=null)
            {
                treeViewItemObj.IsScanned = true;
                // Passes the MFT-based estimate from StartScan to the scanner.
                treeViewItemObj.Scanner.TotalFileCanScan = treeViewItemObj.TotalFileCanScan;
                treeViewItemObj.Scanner.StartScan();
            }           
        }

        /// <summary>
        /// Returns true when the extension has never been cached, is flagged as unrecognised, or is
        /// in the system list, e.g. "setup.exe" becomes ".EXE". A name that Path.GetExtension
        /// rejects also counts as system or unknown.
        /// </summary>
        private bool IsSystemOrUnknownFile(INodeMetadata _metaData)
        {
            try
            {
                var extension = Path.GetExtension(_metaData.Name);
                return !extensionMap.ContainsKey(extension) || extensionMap[extension].UnrecognisedExtension || _systemFileExtensions.Contains(extension.ToUpper());
            }
            catch (ArgumentException)
            {
                return true;
            }
        }

        /// <summary>
        /// Click to cancel scanning the hard disk.
        /// </summary>
        private void btlCancel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            /* Cancel scanning file */
            treeViewItemObjSelectedList.ForEach((_treeViewItem) =>
            {
                // One flag covers both the scan and any FilterMatches pass running at the same
                // time.
                isCancelFilter = true;
                _treeViewItem.Scanner.CancelScan();
            });
            // The grid keeps every row added so far, so a cancelled scan still shows partial
            // results.
            grdLoading.Visibility = Visibility.Collapsed;
            tblCurrentFileScan.Visibility = Visibility.Collapsed;
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // Every way of searching ends here, so the name, type and chance filters are all
            // applied by one full refilter.
            FilterMatches();
        }

        private void txbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnSearch_Click(null, null);
            }
        }

        private void txbSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Stored lower-case with the surrounding spaces trimmed. It only takes effect when a
            // search or refilter runs.
            filter = txbSearch.Text.Trim().ToLowerInvariant();
        }

        private void chkShowSystemUnknownFileTypes_Checked(object sender, RoutedEventArgs e)
        {
            // Setting the flag before refiltering makes the new pass use the changed setting.
            isShowSystemUnknownFileTypes = true;
            btnSearch_Click(null, null);
        }

        private void chkShowSystemUnknownFileTypes_Unchecked(object sender, RoutedEventArgs e)
        {
            isShowSystemUnknownFileTypes = false;
            btnSearch_Click(null, null);
        }

        /// <summary>
        /// Destination chosen in a save dialog. It is kept so the save can finish after the
        /// same-drive warning is confirmed.
        /// </summary>
        private string PathSaveFile { get; set; }
        /// <summary>
        /// Records whether the pending save is one file or a folder of files, so
        /// HandleWarningSaveFileSignal calls the right save method.
        /// </summary>
        private Enums.RecoveryType RecoveryType { get; set; }
        /// <summary>
        /// Asks for a file path for one file, then either saves it and opens its folder, or stops
        /// at the same-drive warning.
        /// </summary>
        private void PromptUserToSaveFile(Undelete _undelete)
        {
            if (_undelete != null)
            {
                using (var dialog = new System.Windows.Forms.SaveFileDialog())
                {                    
                    dialog.OverwritePrompt = true;
                    // %SystemDrive% expands to something like "C:", so the dialog opens at the
                    // system drive.
                    dialog.InitialDirectory = Environment.ExpandEnvironmentVariables(@"%SystemDrive%");
                    dialog.FileName = _undelete.Name;
                    dialog.Filter = "Any Files|*.*";
                    dialog.Title = "Select a Location";
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        PathSaveFile = dialog.FileName;
                        /* Warning when saving on the same drive */
                        if (PathSaveFile.Substring(0, PathSaveFile.IndexOf("\\")).ToLower() == _undelete.Path.Substring(0, _undelete.Path.IndexOf("\\")).ToLower())
                        {
                            warningSaveFileUC.grdWarningSaveFileUC.Visibility = Visibility.Visible;
                            RecoveryType = Enums.RecoveryType.Single;
                            // Stores the single file so the warning handler can finish the save
                            // with PathSaveFile.
                            UndeleteListRecovery.Clear();
                            UndeleteListRecovery.Add(_undelete);
                            return;
                        }

                        /* Save one file */
                        SaveSingleFile(_undelete, dialog.FileName);
                        // Opens the destination folder once the file has been pushed to the saving
                        // queue.
                        Process.Start(Directory.GetParent(dialog.FileName).FullName);
                    }
                }
            }            
        }

        /// <summary>
        /// Asks for a destination folder and saves every checked row into it. Only the first
        /// checked file's drive is compared with the destination.
        /// </summary>
        private void PromptUserToSaveFiles(ObservableCollection<Undelete> _undeleteList)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Filled before the drive check so that, if the warning appears, the
                    // confirmation handler already has the full set.
                    UndeleteListRecovery.Clear();
                    foreach (var item in _undeleteList)
                    {
                        if (item != null && item.IsChecked)
                        {
                            UndeleteListRecovery.Add(item);
                        }
                    }
                    if (UndeleteListRecovery.Count > 0)
                    {
                        PathSaveFile = dialog.SelectedPath;
                        /* Warning when saving on the same drive */
                        if (PathSaveFile.Substring(0, PathSaveFile.IndexOf("\\")).ToLower() == UndeleteListRecovery[0].Path.Substring(0, UndeleteListRecovery[0].Path.IndexOf("\\")).ToLower())
                        {
                            warningSaveFileUC.grdWarningSaveFileUC.Visibility = Visibility.Visible;
                            RecoveryType = Enums.RecoveryType.Multiple;
                            return;
                        }

                        /* Save all files */
                        SaveMultipleFiles(UndeleteListRecovery, dialog.SelectedPath);
                    }
                }
            }
        }

        /// <summary>
        /// Queues the node for writing and marks the row as recovered as soon as it is queued.
        /// </summary>
        private void SaveSingleFile(Undelete _undelete, string _filePath)
        {
            fileSavingQueue.Push(_filePath, _undelete.IFileSystemNode);
            _undelete.IsRecoveried = true;
        }

        /// <summary>
        /// Saves the files on a worker thread, updating the percentage after each one and opening
        /// the folder at the end.
        /// </summary>
        private void SaveMultipleFiles(List<Undelete> _undeleteList, string _folderPath)
        {
            new Thread(() => {
                double total = _undeleteList.Count;
                double totalSuccess = 0;
                this.Dispatcher.Invoke(() =>
                {
                    grdLoading.Visibility = Visibility.Visible;
                });
                foreach (Undelete item in _undeleteList)
                {
                    // The file name is made valid before building the path, since names taken from
                    // deleted records can contain characters that are not allowed.
                    string name = PathUtils.MakeFileNameValid(item.Name);
                    string outputFilePath = System.IO.Path.Combine(_folderPath, name);
                    // Existing names get a counter, e.g. "a.jpg" becomes "a (1).jpg", then "a
                    // (2).jpg", until a free name is found. Only files already on disk are
                    // checked.
                    if (File.Exists(outputFilePath))
                    {
                        int i = 1;
                        string newOutputFilePath;
                        do
                        {
                            newOutputFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(outputFilePath), $"{System.IO.Path.GetFileNameWithoutExtension(outputFilePath)} ({i}){System.IO.Path.GetExtension(outputFilePath)}");
                            i++;
                        } while (File.Exists(newOutputFilePath));
                        outputFilePath = newOutputFilePath;
                    }
                    SaveSingleFile(item, outputFilePath);
                    item.IsRecoveried = true;
                    totalSuccess++;
                    // Each file adds at least 150 ms, so 20 files take at least 3 seconds before
                    // the folder opens.
                    Thread.Sleep(150);
                    this.Dispatcher.Invoke(new Action(delegate
                    {
                        // Uses files queued so far, e.g. 2 of 3 gives 66.7, shown as 67.
                        runPercent.Text = Math.Ceiling(totalSuccess * 100 / total).ToString();
                    }));
                }
                this.Dispatcher.Invoke(() =>
                {
                    grdLoading.Visibility = Visibility.Collapsed;
                });
                Process.Start(_folderPath);
            }).Start();
        }

        /// <summary>
        /// The thread only queues the construction on the dispatcher, so progressBarScan stays null
        /// until that delegate runs.
        /// </summary>
        private void CreateProgressBarScan()
        {
            if (createProgressBarScanThread == null || createProgressBarScanThread.ThreadState != System.Threading.ThreadState.Running)
            {
                createProgressBarScanThread = new Thread(() =>
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        /* Progress Bar */
                        progressBarScan = new ProgressBarCustom();
                        grdProgressBarScanAndRestore.Children.Add(progressBarScan.ParGrid);
                    }));
                });
                createProgressBarScanThread.Start();
            }
        }

        /// <summary>
        /// Scanner progress callback. The percentage comes from the shared App.totalFilesScanned
        /// and App.totalFiles counters, summed over all selected drives.
        /// </summary>
        private void PerProgress_Scanned()
        {
            this.Dispatcher.Invoke(new Action(delegate
            {
                // App.totalFiles is a double-converted estimate, so, for example, 981 of 1000
                // gives 98.1, rounded up to 99.
                progressBarScan.PerCompleted = Math.Ceiling(App.totalFilesScanned * 100d / App.totalFiles);
                // Anything from 99 upward is shown as 100 and ends the loading state, since the
                // MFT estimate may not be reached exactly.
                if (progressBarScan.PerCompleted >= 99)
                {
                    progressBarScan.PerCompleted = 100;
                    /* Hide current file scan and show percent */
                    tblCurrentFileScan.Visibility = Visibility.Collapsed;
                    grdLoading.Visibility = Visibility.Collapsed;
                    tblPercent.Visibility = Visibility.Visible;
                }
            }));
        }

        /// <summary>
        /// Builds the chance-of-recovery filters, all selected at first. The first four are added
        /// before the ForEach, so only they get toolbar buttons and change handlers here. The last
        /// three are added afterwards and are only hooked up when the More menu first opens.
        /// </summary>
        private void CreateCORFilterTool()
        {
            if (createCORFilterToolThread == null || createCORFilterToolThread.ThreadState != System.Threading.ThreadState.Running)
            {
                createCORFilterToolThread = new Thread(() =>
                {
                    this.Dispatcher.Invoke(new Action(delegate
                    {
                        filterCORList.Add(new Filter("unknown", new FilterUC(), false)
                        {
                            FilterButton = new System.Windows.Controls.Button(),
                            IsSelected = true,
                            FileRecoveryStatus = FileRecoveryStatus.Unknown
                        });
                        filterCORList.Add(new Filter("excellent", new FilterUC(), false)
                        {
                            FilterButton = new System.Windows.Controls.Button(),
                            IsSelected = true,
                            FileRecoveryStatus = FileRecoveryStatus.Resident
                        });
                        filterCORList.Add(new Filter("calculating_dot", new FilterUC(), false)
                        {
                            FilterButton = new System.Windows.Controls.Button(),
                            IsSelected = true,
                            FileRecoveryStatus = FileRecoveryStatus.MaybeOverwritten
                        });
                        // The More entry has no status of its own. It is the button whose context
                        // menu shows the remaining filters.
                        filterCORList.Add(new Filter("more_dot", new MoreUC(), true)
                        {
                            FilterButton = new System.Windows.Controls.Button(),
                            IsSelected = true
                        });

                        /* Add filter and button on UI */
                        filterCORList.ForEach((_filter) =>
                        {
                            _filter.filterSelectedChangedDelegate += FilterSelectedChangedDelegate;
                            stpFilter.Children.Add(_filter.FilterButton);

                            if (_filter.IsMore)
                            {
                                // Only one filter has IsMore set, so a single context menu is
                                // created and stored in contextMenuCOR.
                                contextMenuCOR = new System.Windows.Controls.ContextMenu()
                                {
                                    Style = Application.Current.Resources["contextMenuStyle"] as Style,
                                };
                                _filter.FilterButton.ContextMenu = contextMenuCOR;
                                // Left and right clicks both open the More menu through the same
                                // method.
                                _filter.FilterButton.Click += (obj, e) =>
                                {
                                    CreateMoreFilterCORTool(_filter.FilterButton);
                                };
                                _filter.FilterButton.MouseRightButtonDown += (obj, e) =>
                                {
                                    CreateMoreFilterCORTool(_filter.FilterButton);
                                };
                            }
                        });

                        /* Add more filter */
                        filterCORList.Add(new Filter("good_no_lost_data_detected", new FilterUC(), false)
                        {
                            ContextMenuGrid = new Grid(),
                            IsSelected = true,
                            FileRecoveryStatus = FileRecoveryStatus.Recoverable
                        });
                        filterCORList.Add(new Filter("bad_data_partially_overritten", new FilterUC(), false)
                        {
                            ContextMenuGrid = new Grid(),
                            IsSelected = true,
                            FileRecoveryStatus = FileRecoveryStatus.PartiallyOverwritten
                        });
                        filterCORList.Add(new Filter("bad_data_completed_overritten", new FilterUC(), false)
                        {
                            ContextMenuGrid = new Grid(),
                            IsSelected = true,
                            FileRecoveryStatus = FileRecoveryStatus.Overwritten
                        });
                    }));
                });
                createCORFilterToolThread.Start();
            }            
        }

        /// <summary>
        /// Opens the More menu. On its first use it also puts the grids of the filters from index 4
        /// onward into the menu template's stpMoreFilter panel and hooks up their change handler.
        /// The index 4 matches the four toolbar filters added first in CreateCORFilterTool.
        /// </summary>
        private void CreateMoreFilterCORTool(System.Windows.Controls.Button _button)
        {
            if (!isCreateMoreFilterCORTool)
            {
                // Guard that stops a second open request from running while the first is still in
                // progress.
                isCreateMoreFilterCORTool = true;
                /* Update title context for new language */
                if (App.isLanguageChanged)
                {
                    for (int i = 4; i < filterCORList.Count; i++)
                    {
                        // Reloads each menu title from the resources after a language change,
                        // using the filter's Title as the resource key.
                        filterCORList[i].TitleContextMenu = this.FindResource(filterCORList[i].Title).ToString();
                    }
                }
                /* Open context menu item */
                _button.ContextMenu.IsOpen = true;
                // The grids are added only once. A WPF element that already has a parent panel
                // cannot be added to another one.
                if (!isAddedMoreFilterCORTool)
                {
                    isAddedMoreFilterCORTool = true;

                    /* Add item to panel StpMoreFilter in context menu item */
                    System.Windows.Controls.ContextMenu _cm = _button.ContextMenu;
                    // The template must be applied before FindName can find stpMoreFilter in it.
                    _cm.ApplyTemplate();
                    StackPanel _stpMoreFilter = (StackPanel)_cm.Template.FindName("stpMoreFilter", _cm);
                    for (int i = 4; i < filterCORList.Count; i++)
                    {
                        filterCORList[i].filterSelectedChangedDelegate += FilterSelectedChangedDelegate;
                        _stpMoreFilter.Children.Add(filterCORList[i].ContextMenuGrid);
                    }
                }
                isCreateMoreFilterCORTool = false;
            }
        }

        /// <summary>
        /// Any change to a filter selection triggers a full refilter. The new selection is read
        /// from the filters themselves, not from the argument.
        /// </summary>
        private void FilterSelectedChangedDelegate(bool _isSelected)
        {
            FilterMatches();
        }

        /// <summary>
        /// Lists the logical volumes on a worker thread. Compact discs are left out, and the first
        /// volume is checked by default. Any exception, such as access denied without administrator
        /// rights, is shown in the notification panel.
        /// </summary>
        private void LoadLogicalDisk()
        {
            if (loadLogicalDiskThread == null || loadLogicalDiskThread.ThreadState != System.Threading.ThreadState.Running)
            {
                loadLogicalDiskThread = new Thread(() =>
                {
                    try
                    {
                        treeViewItemObjList = new List<TreeViewItemDisk>();
                        var diskList = DiskLoader.LoadLogicalVolumes();
                        for (int i = 0; i < diskList.Count; i++)
                        {
                            // Volumes are excluded by the text of ToString, so the index i still
                            // counts the excluded ones.
                            if (!diskList[i].ToString().ToUpper().Contains("COMPACTDISC"))
                            {
                                this.Dispatcher.Invoke(new Action(delegate
                                {
                                    var trv = new TreeViewItemDisk()
                                    {
                                        Disk = diskList[i],
                                        DrivePath = string.Format("{0}\\", ((IFileSystemStore)diskList[i]).DeviceID),
                                        DriveTreeViewItem = new TreeViewItem()
                                    };
                                    trvAllDrives.Items.Add(trv.DriveTreeViewItem);
                                    treeViewItemObjList.Add(trv);
                                    // i counts all volumes, so if the first one is a compact disc,
                                    // no drive starts checked.
                                    if (i == 0)
                                    {
                                        /* Checked first disk */
                                        trv.IsChecked = true;
                                    }
                                }));
                            }
                        }
                        this.Dispatcher.Invoke(new Action(delegate
                        {
                            /* Get total disk */
                            runTotalDrives.Text = treeViewItemObjList.Count.ToString();
                            /* Enable button scan */
                            btnScanNow.IsEnabled = true;
                        }));
                    }
                    catch (Exception ex)
                    {
                        // Such as access denied without administrator rights.
                        this.Dispatcher.Invoke(new Action(delegate
                        {
                            notificationUC.grdNotification.Visibility = Visibility.Visible;
                            notificationUC.tblNotification.Text = ex.Message;
                        }));
                    }
                });
                loadLogicalDiskThread.Start();
            }
        }

        /// <summary>
        /// A top-level item stands for a drive, and its Tag is read as the volume, so folderPath
        /// becomes the drive root. A nested item's Tag is read as a folder path string.
        /// </summary>
        private void trvAllDrives_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var tvi = (TreeViewItem)((System.Windows.Controls.TreeView)sender).SelectedItem;
            if (tvi.Parent.GetType().Equals(typeof(System.Windows.Controls.TreeView)))
            {
                var disk = (IFileSystemStore)tvi.Tag;
                folderPath = string.Format("{0}\\", disk.DeviceID);
                tblSelectedFolderPath.Text = folderPath;
                tblSelectedFolderName.Text = disk.ToString();
            }
            else
            {
                folderPath = tvi.Tag.ToString();
                tblSelectedFolderPath.Text = folderPath;
                tblSelectedFolderName.Text = folderPath.Substring(folderPath.LastIndexOf("\\") + 1);
                // Choosing a folder unchecks every drive. StartScan then adds back only that
                // folder's drive with IsDriveChecked false, so results are limited to the folder.
                treeViewItemObjList.ForEach(trv => trv.IsChecked = false);
            }
        }

        /// <summary>
        /// Unlike a nested tree selection, this leaves the drive check boxes as they are, so any
        /// checked drive is still scanned in full.
        /// </summary>
        private void btnBrowseFolderScan_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.ShowNewFolderButton = false;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                folderPath = dialog.SelectedPath;
                tblSelectedFolderPath.Text = folderPath;
                // For a root such as "C:\", nothing follows the last backslash, so the full path
                // is shown as the name.
                tblSelectedFolderName.Text = folderPath.Substring(folderPath.LastIndexOf("\\") + 1);
                if(string.IsNullOrWhiteSpace(tblSelectedFolderName.Text))
                {
                    tblSelectedFolderName.Text = folderPath;
                }
            }
        }

        private void chkCheckAll_Checked(object sender, RoutedEventArgs e)
        {
            foreach (var item in App.undeleteList)
            {
                item.IsChecked = true;
            }

        }

        private void chkCheckAll_Unchecked(object sender, RoutedEventArgs e)
        {
            foreach (var item in App.undeleteList)
            {
                item.IsChecked = false;
            }
        }
        #endregion

        #region Event Context Menu
        /// <summary>
        /// Saving needs activation. Without it, the register prompt appears and nothing is saved.
        /// </summary>
        private void btnRecoveryThisFile_Click(object sender, RoutedEventArgs e)
        {
            dtgUndeleteFile.ContextMenu.IsOpen = false;
            /* Check require activation */
            if (!App.isActivation)
            {
                requireRegisterUC.grdRequireRegister.Visibility = Visibility.Visible;
                return;
            }
            var undelete = dtgUndeleteFile.SelectedItem;
            if (undelete != null)
            {
                var _undelete = undelete as Undelete;
                PromptUserToSaveFile(_undelete);
            }
        }

        /// <summary>
        /// Removes the row only from the visible list. The record stays in App.iNodeMetadataList,
        /// so the next refilter shows it again.
        /// </summary>
        private void btnRemoveThisFile_Click(object sender, RoutedEventArgs e)
        {
            var undelete = dtgUndeleteFile.SelectedItem;
            if (undelete != null)
            {
                var _undelete = undelete as Undelete;
                App.undeleteList.Remove(_undelete);
                runTotalFile.Text = App.undeleteList.Count.ToString();
                dtgUndeleteFile.ContextMenu.IsOpen = false;
            }
        }

        /// <summary>
        /// Marks the row as recovered without saving anything.
        /// </summary>
        private void btnHasBeenRestoredFile_Click(object sender, RoutedEventArgs e)
        {
            var undelete = dtgUndeleteFile.SelectedItem;
            if (undelete != null)
            {
                var _undelete = undelete as Undelete;
                _undelete.IsRecoveried = true;
                dtgUndeleteFile.ContextMenu.IsOpen = false;
            }
        }
        #endregion

        #region Event Control
        /// <summary>
        /// Stops at the first checked row and passes the whole list. PromptUserToSaveFiles then
        /// picks out every checked row again.
        /// </summary>
        private void btnRestoreFiles_Click(object sender, RoutedEventArgs e)
        {
            /* Check require activation */
            if (!App.isActivation)
            {
                requireRegisterUC.grdRequireRegister.Visibility = Visibility.Visible;
                return;
            }

            foreach (var item in App.undeleteList)
            {
                if (item != null && item.IsChecked)
                {
                    PromptUserToSaveFiles(App.undeleteList);
                    return;
                }
            }
            // Reached only when no row is checked, including when the list is empty.
            notificationUC.grdNotification.Visibility = Visibility.Visible;
            notificationUC.tblNotification.Text = this.FindResource("there_is_no_data_or_you_need_to_select_at_least_one_file").ToString();
        }

        /// <summary>
        /// Opens the registration panel and moves focus to the email box when the require-register
        /// prompt reports that the user chose to register.
        /// </summary>
        private void HandleRequireRegisterSignal(object sender, RoutedEventArgs e)
        {
            var registerUC = (RequireRegisterUC)e.Source;
            if (registerUC.IsRequireRegister)
            {
                this.registerUC.grdRegister.Visibility = Visibility.Visible;
                this.registerUC.txbYourEmail.Focus();
            }
        }

        /// <summary>
        /// Finishes a save that was held back by the same-drive warning, using PathSaveFile and
        /// RecoveryType stored by the prompt methods. If the user declines, nothing is saved and
        /// the pending list is kept until the next prompt.
        /// </summary>
        private void HandleWarningSaveFileSignal(object sender, RoutedEventArgs e)
        {
            var warningSaveFileUC = (WarningSaveFileUC)e.Source;
            if (warningSaveFileUC.IsYesSaveFile)
            {
                if (UndeleteListRecovery.Count > 0)
                {
                    /* Recovery type */
                    switch (RecoveryType)
                    {
                        case Enums.RecoveryType.Single:
                            // Unlike the direct path in PromptUserToSaveFile, this branch does not
                            // open the destination folder afterwards.
                            SaveSingleFile(UndeleteListRecovery[0], PathSaveFile);
                            break;

                        case Enums.RecoveryType.Multiple:
                            SaveMultipleFiles(UndeleteListRecovery, PathSaveFile);
                            break;
                    }
                }
            }
        }
        #endregion
    }
}
