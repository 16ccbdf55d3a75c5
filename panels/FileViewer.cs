using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using KFS.FileSystems;
using KickassUndelete;

namespace UndoIt
{
    /// <summary>
    /// What the three viewers share: the list of one disk's found files, the folder that limits
    /// it, the disk's share of the progress bar, and recovering the checked files into a folder.
    /// Each viewer hands its own panel back to idle when the scan ends.
    /// </summary>
    public abstract class FileViewer : UserControl
    {
        public ObservableCollection<INodeMetadata> _files = new ObservableCollection<INodeMetadata>();
        private readonly List<INodeMetadata> _arrived = new List<INodeMetadata>();

        /// <summary>
        /// The disk's share of the panel's progress bar, from 0 to 10000.
        /// </summary>
        public int value;

        private readonly ListView _list = new ListView();
        private readonly Button _recover = new Button();
        private string _folder = "";
        private ResourceManager _res = new ResourceManager("UndoIt.Language.en", typeof(FileViewer).Assembly);
        private CultureInfo _cul = CultureInfo.InvariantCulture;

        protected FileViewer(Scanner scanner)
        {
            _list.Dock = DockStyle.Fill;
            _list.View = View.Details;
            _list.CheckBoxes = true;
            _list.FullRowSelect = true;
            _list.Columns.Add("", 140);
            _list.Columns.Add("", 70, HorizontalAlignment.Right);
            _list.Columns.Add("", 120);
            _list.Columns.Add("", 160);
            _list.Columns.Add("", 110);
            _recover.Dock = DockStyle.Bottom;
            _recover.Height = 30;
            _recover.Click += (sender, e) => Recover();
            Controls.Add(_list);
            Controls.Add(_recover);
            _files.CollectionChanged += Files_CollectionChanged;
            scanner.ScanStarted += () => Arrived(null);
            scanner.FileFound += Arrived;
            scanner.ProgressChanged += share =>
            {
                int progress = (int)(share * 10000);
                if (progress != value) OnUI(() => { value = progress; if (AllDisks) ReportProgress(progress); });
            };
            scanner.ScanFinished += () => OnUI(() => state_ScanFinished(scanner, EventArgs.Empty));
            ApplyTexts();
        }

        protected string Scan { get; private set; }
        protected string Finished { get; private set; }
        protected string Stopping { get; private set; }

        /// <summary>
        /// True while the panel scans all disks, one after the other.
        /// </summary>
        protected abstract bool AllDisks { get; }
        /// <summary>
        /// The chosen folder that limits the list; empty for a whole disk.
        /// </summary>
        protected abstract string Folder { get; }
        protected abstract string PanelButtonText { get; }
        protected abstract void ScanStarted();
        protected abstract void ReportProgress(int progress);
        protected abstract void DiskDone();
        protected abstract void HandBack();

        public void switch_language(string locale, string rsname)
        {
            if (locale == null) return;
            _cul = new CultureInfo(locale);
            _res = new ResourceManager(rsname, Assembly.Load("UndoIt"));
            ApplyTexts();
        }

        private void ApplyTexts()
        {
            string[] headers = { "strName", "strSize", "strModified", "strPath", "strChance" };
            for (int i = 0; i < headers.Length; i++)
            {
                _list.Columns[i].Text = Translate(headers[i]);
            }
            _recover.Text = Translate("strSave");
            Scan = Translate("strScan");
            Finished = Translate("strFinished");
            Stopping = Translate("strStopping");
            foreach (ListViewItem item in _list.Items)
            {
                item.SubItems[4].Text = Chance((INodeMetadata)item.Tag);
            }
        }

        /// <summary>
        /// In all-disks mode the panel moves on to the next disk; otherwise, and when the user
        /// stopped the scan, the panel goes back to idle.
        /// </summary>
        public void state_ScanFinished(object sender, EventArgs e)
        {
            value = 10000;
            if (AllDisks && PanelButtonText != Stopping)
            {
                ReportProgress(0);
                DiskDone();
            }
            else
            {
                HandBack();
            }
        }

        /// <summary>
        /// Shows only the files whose path holds the folder; an empty folder shows every file.
        /// </summary>
        protected void LimitTo(string folder)
        {
            _folder = folder ?? "";
            Files_CollectionChanged(_files, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Keeps the headers below the panel's own bar (its controls over the viewer's upper half)
        /// and the list and Recover inside the panel.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            if (Parent != null)
            {
                int bar = Parent.Controls.Cast<Control>()
                    .Where(c => c.Bottom > Top && c.Bottom < Top + Height / 2 && c.Left < Right && c.Right > Left)
                    .Select(c => c.Bottom - Top).DefaultIfEmpty(0).Max();
                Padding = new Padding(0, bar, Math.Max(0, Right - Parent.ClientSize.Width), Math.Max(0, Bottom - Parent.ClientSize.Height));
            }
            base.OnLayout(e);
        }

        protected T Host<T>() where T : Control
        {
            Control parent = Parent;
            while (parent != null && !(parent is T)) parent = parent.Parent;
            return (T)parent;
        }

        protected Font IdleFont(Font font)
        {
            return new Font(font.FontFamily, 40, FontStyle.Bold);
        }

        internal int RecoverTo(string folder)
        {
            int count = 0;
            foreach (ListViewItem item in _list.CheckedItems)
            {
                IFileSystemNode node = ((INodeMetadata)item.Tag).GetFileSystemNode();
                string path = Path.Combine(folder, node.Name);
                for (int i = 1; File.Exists(path); i++)
                {
                    path = Path.Combine(folder, string.Format("{0} ({1}){2}", Path.GetFileNameWithoutExtension(node.Name), i, Path.GetExtension(node.Name)));
                }
                File.WriteAllBytes(path, node.GetBytes(0, node.Size));
                count++;
            }
            return count;
        }

        private void Recover()
        {
            if (_list.CheckedItems.Count == 0)
            {
                ShowMessage(Translate("strMessage1"));
                return;
            }
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ShowMessage(string.Format(Translate("strMessage2"), RecoverTo(dialog.SelectedPath)));
                }
            }
        }

        private void ShowMessage(string message)
        {
            using (var dialog = new Dialog(message, false, true, false, Translate("strWarning")))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Hands a found file, or null when a scan starts, to the UI thread, which takes all that
        /// arrived since it last took them in one go: Mono's ListView measures every item again on
        /// each Add outside BeginUpdate.
        /// </summary>
        private void Arrived(INodeMetadata file)
        {
            if (!IsHandleCreated) return;
            lock (_arrived)
            {
                _arrived.Add(file);
                if (_arrived.Count > 1) return;
            }
            OnUI(TakeArrived);
        }

        private void TakeArrived()
        {
            INodeMetadata[] arrived;
            lock (_arrived)
            {
                arrived = _arrived.ToArray();
                _arrived.Clear();
            }
            int start = Array.LastIndexOf(arrived, null);
            if (start >= 0)
            {
                value = 0;
                _files.Clear();
                LimitTo(AllDisks ? "" : Folder);
                ScanStarted();
            }
            _list.BeginUpdate();
            foreach (INodeMetadata file in arrived.Skip(start + 1)) _files.Add(file);
            _list.EndUpdate();
        }

        private void Files_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (INodeMetadata file in e.NewItems) AddItem(file);
                return;
            }
            _list.BeginUpdate();
            _list.Items.Clear();
            foreach (INodeMetadata file in _files) AddItem(file);
            _list.EndUpdate();
        }

        private void AddItem(INodeMetadata file)
        {
            IFileSystemNode node = file.GetFileSystemNode();
            if (node.Path.IndexOf(_folder, StringComparison.OrdinalIgnoreCase) < 0) return;
            _list.Items.Add(new ListViewItem(new[]
            {
                file.Name, node.Size.ToString("N0", CultureInfo.CurrentCulture), file.LastModified.ToString(CultureInfo.CurrentCulture), node.Path, Chance(file)
            }) { Tag = file });
        }

        private string Chance(INodeMetadata file)
        {
            switch (file.ChanceOfRecovery)
            {
                case FileRecoveryStatus.Resident: return Translate("strChance1");
                case FileRecoveryStatus.Recoverable: return Translate("strChance2");
                case FileRecoveryStatus.MaybeOverwritten: return Translate("strChance3");
                case FileRecoveryStatus.PartiallyOverwritten: return Translate("strChance4");
                case FileRecoveryStatus.Overwritten: return Translate("strChance5");
                default: return "?";
            }
        }

        private string Translate(string key)
        {
            return _res.GetString(key, _cul);
        }

        private void OnUI(Action action)
        {
            if (IsHandleCreated) BeginInvoke(action);
        }
    }
}
