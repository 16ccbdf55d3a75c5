/*
 * Lists the machine's ready, non-CD drives as bar charts laid out three per row, and raises a
 * bubbling Tap event when the scan button is clicked. On Loaded, GetDrives starts a background
 * thread that reads DriveInfo and builds one BarChart per drive into barChartList. It then builds
 * each row's StackPanel on the UI thread through Dispatcher.Invoke. The thread field stops a
 * repeated Loaded from starting a second listing while one is still running. Hyperlinks are opened
 * with Process.Start.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace UndoIt
{
    public partial class HardDiskSpaceOnWindowsUC : UserControl
    {
        /// <summary>
        /// Bubbling routed event, so a parent element can react to the scan button without holding
        /// a reference to this control.
        /// </summary>
        public static readonly RoutedEvent TapEvent = EventManager.RegisterRoutedEvent("Tap", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HardDiskSpaceOnWindowsUC));
        public event RoutedEventHandler Tap
        {
            add { AddHandler(TapEvent, value); }
            remove { RemoveHandler(TapEvent, value); }
        }

        /// <summary>
        /// Filled by the worker thread in GetDrives and read back by index when the rows are built.
        /// </summary>
        private List<BarChart> barChartList = new List<BarChart>();
        /// <summary>
        /// Bytes per gigabyte in the binary sense (2^30); InfomationSystemsUC also uses it to
        /// convert RAM size.
        /// </summary>
        public const int numByteToGb = 1024 * 1024 * 1024;

        private Thread getDrivesThread;

        public HardDiskSpaceOnWindowsUC()
        {
            InitializeComponent();
        }

        private void hardDiskSpaceOnWindowsUC_Loaded(object sender, RoutedEventArgs e)
        {
            this.GetDrives();
        }

        private void GetDrives()
        {
            // A new listing starts only when there is no earlier worker or it has finished; a
            // Loaded that arrives during a running listing is ignored.
            if (getDrivesThread == null || !getDrivesThread.IsAlive)
            {
                // Loaded can fire again; the drives are then listed anew.
                this.barChartList.Clear();
                this.stpDrives.Children.Clear();
                getDrivesThread = new Thread(() =>
                {
                    foreach (DriveInfo info in DriveInfo.GetDrives())
                    {
                        // Reading sizes from a drive that is not ready throws an IOException, so
                        // IsReady is checked before any size is read.
                        if (info.DriveType != DriveType.CDRom && info.IsReady)
                        {
                            // Sizes are rounded to one decimal GB, and UsedWidth maps the used
                            // share onto a 300-unit bar: 500 GB total with 100 GB free gives 300 ×
                            // 400 / 500 = 240.
                            BarChart barChart = new BarChart()
                            {
                                VolumeLable = info.VolumeLabel,
                                DiskName = info.Name,
                                TotalSpace = Math.Round((double)info.TotalSize / numByteToGb, 1),
                                FreeSpace = Math.Round((double)info.TotalFreeSpace / numByteToGb, 1),
                                MaxWidth = 300.0,
                                UsedWidth = 300.0 * (info.TotalSize - info.TotalFreeSpace) / info.TotalSize
                            };
                            this.barChartList.Add(barChart);
                        }

                    }

                    int total = this.barChartList.Count;
                    // Three charts per row, so 7 drives give ceiling(7 / 3) = 3 rows.
                    decimal rowCount = Math.Ceiling((decimal)total / 3);
                    for (int i = 0; i < rowCount; i++)
                    {
                        int index = i;
                        // The last row is clipped to the drive count: with 7 drives, row 2 covers
                        // index 6 up to rowEnd 7 instead of 9.
                        int rowEnd = i * 3 + 3;
                        if (rowEnd > total)
                        {
                            rowEnd = total;
                        }
                        // Controls must be created and attached on the UI thread, so each row is
                        // built inside a synchronous Invoke, and the worker waits for that row
                        // before starting the next.
                        this.Dispatcher.Invoke(() => {

                            StackPanel stackPanelParent = new StackPanel()
                            {
                                Orientation = System.Windows.Controls.Orientation.Horizontal,
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                Margin = new Thickness(0, 15, 0, 5)
                            };
                            for (int j = index * 3; j < rowEnd; ++j)
                            {
                                // Each BarChart supplies the element shown for its drive through
                                // its HardDiskSpaceUC property.
                                stackPanelParent.Children.Add(this.barChartList[j].HardDiskSpaceUC);
                            }

                            this.stpDrives.Children.Add(stackPanelParent);
                        });
                    }
                });
                getDrivesThread.Start();
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Passes the link's absolute URI to Process.Start. Marking the event handled stops the
            // hosting element from navigating in place.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void btnScanNow_Click(object sender, RoutedEventArgs e)
        {
            // Raises Tap with this control as the source, and handlers up the tree decide what
            // scanning does.
            this.RaiseEvent(new RoutedEventArgs(HardDiskSpaceOnWindowsUC.TapEvent, this));
        }
    }

}
