/*
 * Fills a system information panel with the processor name, MAC address, installed RAM, OS name,
 * OS release, machine name and user name. On Loaded, a starter thread hands work to the UI thread,
 * which calls the five Get methods and sets the two Environment values directly. GetProcessor,
 * GetMACAddress, GetRamMemory and GetOSFriendlyName each start their own thread that queries WMI
 * through System.Management, disposes the query objects, and writes the result to a TextBlock
 * through Dispatcher.Invoke. These fields therefore fill in independently and in no fixed order.
 * GetOsVersion also starts a thread, but it reads the registry inside Invoke, on the UI thread.
 */
using Microsoft.Win32;
using System;
using System.Management;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace UndoIt
{

    public partial class InfomationSystemsUC : UserControl
    {
        private Thread getInfoSystemThread;
        public InfomationSystemsUC()
        {
            InitializeComponent();
        }

        private void informationSystemUC_Loaded(object sender, RoutedEventArgs e)
        {
            // A new load starts unless the previous starter thread is in the Running state; any
            // other state, including a finished thread, lets a load begin again.
            if (this.getInfoSystemThread == null || getInfoSystemThread.ThreadState != System.Threading.ThreadState.Running)
            {
                getInfoSystemThread = new Thread(() =>
                {

                    // Most Get calls only start threads, so the UI thread is held just briefly
                    // here.
                    this.Dispatcher.Invoke(() => {
                        this.GetProcessor();

                        this.GetMACAddress();

                        this.GetRamMemory();

                        this.GetOSFriendlyName();

                        this.GetOsVersion();

                        this.tblComputerName.Text = Environment.MachineName;
                        this.tblUserAccount.Text = Environment.UserName;
                    });
                });

                getInfoSystemThread.Start();
            }
        }

        public void GetProcessor()
        {
            Thread thread = new Thread(() =>
            {

                ManagementClass managementClass = new ManagementClass("Win32_Processor");
                ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
                string str = string.Empty;
                // The names of all processor instances are joined with no separator; on a machine
                // with one instance this is just its name.
                foreach (ManagementObject managementObject in managementObjectCollection)
                    str += Convert.ToString(managementObject["Name"]);
                managementObjectCollection.Dispose();
                managementClass.Dispose();

                this.Dispatcher.Invoke(() => {
                    this.tblProcessor.Text = str;
                });
                
                
            });
            thread.Start();
        }

        public void GetMACAddress()
        {
            Thread thread = new Thread(() =>
            {

                ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
                string MACAddress = String.Empty;
                foreach (ManagementObject mo in managementObjectCollection)
                {
                    if (MACAddress == String.Empty)  // only return MAC Address from first card
                    {
                        // The first adapter with IPEnabled true wins. Later adapters are still
                        // visited so that each one is disposed.
                        if ((bool)mo["IPEnabled"] == true) MACAddress = mo["MacAddress"].ToString();
                    }
                    mo.Dispose();
                }
                managementObjectCollection.Dispose();
                managementClass.Dispose();

                // Colon-separated octets are shown with hyphens, so 00:1A:2B:3C:4D:5E becomes
                // 00-1A-2B-3C-4D-5E. If no adapter matched, the text stays empty.
                MACAddress = MACAddress.Replace(":", "-");
                this.Dispatcher.Invoke(() => {
                    this.tblMacID.Text = MACAddress;
                });
            });
            thread.Start();
        }

        public void GetRamMemory()
        {
            Thread thread = new Thread(() =>
            {

                ManagementClass managementClass = new ManagementClass("Win32_ComputerSystem");
                ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
                double ramMemory = 0;
                // If several instances were returned, the last one's value would be kept.
                foreach (ManagementObject managementObject in managementObjectCollection)
                {
                    ramMemory = (Convert.ToDouble(managementObject.Properties["TotalPhysicalMemory"].Value) / HardDiskSpaceOnWindowsUC.numByteToGb);
                }
                managementObjectCollection.Dispose();
                managementClass.Dispose();
                this.Dispatcher.Invoke(() =>
                {
                    // Shows the value rounded to whole GB, then the two-decimal figure and the
                    // "usable" resource text, so 15.87 becomes "16.00 GB (15.87 GB usable)".
                    this.tblIntalledMemory.Text = $"{Math.Round(ramMemory, 0)}.00 GB ({Math.Round(ramMemory, 2)} GB {this.FindResource("usable").ToString()})";
                });


            }

            );
            thread.Start();

        }

        public void GetOSFriendlyName()
        {
            Thread th = new Thread(() =>
            {
                string osName = string.Empty;
                // Only the first Caption is used, because the loop breaks after one row.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem");
                ManagementObjectCollection results = searcher.Get();
                foreach (ManagementObject os in results)
                {
                    osName = os["Caption"].ToString();
                    break;
                }
                results.Dispose();
                searcher.Dispose();

                this.Dispatcher.Invoke(() =>
                {
                    this.tblOSName.Text = osName;
                });
            });

            th.Start();


        }

        public void GetOsVersion()
        {
            Thread th = new Thread(() =>
            {
                this.Dispatcher.Invoke(() =>
                {
                    // Registry.GetValue returns the "" default when ReleaseId is absent, which
                    // leaves the field blank.
                    this.tblOSVersion.Text = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ReleaseId", "").ToString();
                });

            });
            th.Start();


        }


    }
}
