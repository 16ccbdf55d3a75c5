/*
 * Ties the shared FileViewer to the by-type panel. The two statics are shared by every instance
 * and carry the panel's folder limit and its all-disks switch. The overrides pass the scan's
 * start, progress, finished disk and return to idle up to the nearest FrmFileType among the
 * viewer's parents.
 */
using KickassUndelete;

namespace UndoIt
{
    /// <summary>
    /// The found files of one disk in FrmFileType.
    /// </summary>
    public class DeleteFileViewType : FileViewer
    {
        public static string ID = "";
        public static bool IsChecked;

        public DeleteFileViewType(Scanner scanner) : base(scanner)
        {
        }

        public void Filter()
        {
            // Rebuilds the list so it keeps only files whose path contains ID, ignoring case; an
            // empty ID keeps every file.
            LimitTo(ID);
        }

        protected override bool AllDisks
        {
            get { return IsChecked; }
        }

        protected override string Folder
        {
            get { return ID; }
        }

        protected override string PanelButtonText
        {
            get { return Host<FrmFileType>().ButtonText; }
        }

        protected override void ScanStarted()
        {
            Host<FrmFileType>().Click_ = 0;
        }

        protected override void ReportProgress(int progress)
        {
            Host<FrmFileType>().ProgressValue = progress;
        }

        protected override void DiskDone()
        {
            // Runs only when the scan covers all disks and the panel's button does not read
            // Stopping.
            FrmFileType.Process_Status = 1;
        }

        protected override void HandBack()
        {
            // Returns the panel to idle: tag "0", the Scan text in 40-point bold, controls
            // enabled, and Count and Click_ reset to 1 and 0.
            FrmFileType panel = Host<FrmFileType>();
            panel.ButtonTag = "0";
            panel.ButtonText = Scan;
            panel.ButtonFont = IdleFont(panel.ButtonFont);
            panel.ButtonEnabel = true;
            panel.Enable = true;
            panel.CheckBoxEnable = true;
            panel.FileTypeScanned = Finished;
            panel.Count = 1;
            panel.Click_ = 0;
        }
    }
}
