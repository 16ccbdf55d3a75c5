using KFS.FileSystems;
using System.ComponentModel;
using System.Windows.Media;

namespace UndoIt
{
    /// <summary>
    /// A row of the scan page's list: one deleted file.
    /// </summary>
    public class Undelete : INotifyPropertyChanged
    {
        private bool isChecked;
        private bool isRecoveried;

        public event PropertyChangedEventHandler PropertyChanged;

        public ImageSource Icon { get; set; }
        public string Name { get; set; }
        public string Extension { get; set; }
        public string Type { get; set; }
        public string Size { get; set; }
        public string LastModified { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// The language key of the chance of recovery, such as "excellent".
        /// </summary>
        public string ChanceOfRecovery { get; set; }
        public IFileSystemNode IFileSystemNode { get; set; }

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsChecked))); }
        }

        public bool IsRecoveried
        {
            get { return isRecoveried; }
            set { isRecoveried = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsRecoveried))); }
        }
    }
}
