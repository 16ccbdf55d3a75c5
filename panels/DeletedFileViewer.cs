/*
 * Ties the shared FileViewer to the show-all panel. The two statics are shared by every instance
 * and hold the folder limit and the all-disks switch. The overrides pass the scan's start,
 * progress, finished disk and return to idle up to the nearest FrmShowAllcs among the viewer's
 * parents.
 */
using KickassUndelete;

namespace UndoIt
{
    /// <summary>
    /// The found files of one disk in FrmShowAllcs.
    /// </summary>
    public class DeletedFileViewer : FileViewer
    {
        public static string ID = "";
        public static bool IsChecked;

        public DeletedFileViewer(Scanner scanner) : base(scanner)
        {
        }

        public void Filter2()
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
            get { return Host<FrmShowAllcs>().ButtonText; }
        }

        protected override void ScanStarted()
        {
            Host<FrmShowAllcs>().Click_ = 0;
        }

        protected override void ReportProgress(int progress)
        {
            // progress runs from 0 to 10000 and arrives only while AllDisks is true.
            Host<FrmShowAllcs>().ProgressValue = progress;
        }

        protected override void DiskDone()
        {
            FrmShowAllcs.Process_Status = 1;
        }

        protected override void HandBack()
        {
            FrmShowAllcs panel = Host<FrmShowAllcs>();
            panel.ButtonTag = "0";
            // Takes the Scan and Finished texts from the panel itself rather than from the
            // viewer's own translated strings.
            panel.ButtonText = panel.Scan;
            panel.ButtonFont = IdleFont(panel.ButtonFont);
            panel.ButtonEnable = true;
            panel.Enabel = true;
            panel.CheckBoxEnable = true;
            panel.FileScanned = panel.Finished;
            panel.Count = 1;
            panel.Click_ = 0;
        }
    }
}
