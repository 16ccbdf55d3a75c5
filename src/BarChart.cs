namespace UndoIt
{
    /// <summary>
    /// One drive's space, shown by its HardDiskSpaceUC. The view is made on first use, on the
    /// thread that shows it.
    /// </summary>
    public class BarChart
    {
        private HardDiskSpaceUC hardDiskSpaceUC;

        public string VolumeLable { get; set; }
        public string DiskName { get; set; }
        public double TotalSpace { get; set; }
        public double FreeSpace { get; set; }
        public double MaxWidth { get; set; }
        public double UsedWidth { get; set; }

        public HardDiskSpaceUC HardDiskSpaceUC
        {
            get { return hardDiskSpaceUC ?? (hardDiskSpaceUC = new HardDiskSpaceUC { DataContext = this }); }
        }
    }
}
