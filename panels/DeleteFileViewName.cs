/*
 * Ties the shared FileViewer to the by-name panel. The two statics are shared by every instance
 * and carry the panel's chosen folder and its all-disks switch. The overrides pass the scan's
 * start, progress, finished disk and return to idle up to the nearest FrmFileName among the
 * viewer's parents.
 */
using KickassUndelete;

namespace UndoIt
{
    /// <summary>
    /// The found files of one disk in FrmFileName.
    /// </summary>
    public class DeleteFileViewName : FileViewer
    {
        public static string SelectedFilePath = "";
        public static bool IsChecked;

        public DeleteFileViewName(Scanner scanner) : base(scanner)
        {
        }

        public void Filter()
        {
            // Rebuilds the list so it keeps only files whose path contains SelectedFilePath,
            // ignoring case; an empty string keeps every file.
            LimitTo(SelectedFilePath);
        }

        protected override bool AllDisks
        {
            get { return IsChecked; }
        }

        protected override string Folder
        {
            get { return SelectedFilePath; }
        }

        protected override string PanelButtonText
        {
            get { return Host<FrmFileName>().ButtonText; }
        }

        protected override void ScanStarted()
        {
            // Host returns null when no FrmFileName encloses the viewer, so every override here
            // needs the viewer to be placed inside one.
            Host<FrmFileName>().Click_ = 0;
        }

        protected override void ReportProgress(int progress)
        {
            Host<FrmFileName>().ProgressValue = progress;
        }

        protected override void DiskDone()
        {
            FrmFileName.Process_Status = 1;
        }

        protected override void HandBack()
        {
            // Puts the panel back to idle: tag "0", the translated Scan text in 40-point bold, its
            // controls enabled again, and Count and Click_ reset to 1 and 0.
            FrmFileName panel = Host<FrmFileName>();
            panel.ButtonTag = "0";
            panel.ButtonText = Scan;
            panel.ButtonFont = IdleFont(panel.ButtonFont);
            panel.ButtonEnabel = true;
            panel.Enable = true;
            panel.CheckBoxEnabale = true;
            panel.FileNameScanned = Finished;
            panel.Count = 1;
            panel.Click_ = 0;
        }
    }
}
