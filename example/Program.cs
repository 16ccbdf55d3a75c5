using System;
using System.Drawing;
using System.Windows.Forms;
using UndoIt.Properties;

namespace UndoIt.Example
{
    /// <summary>
    /// A window that hosts the three panels, one to a tab.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(CreateWindow(args));
        }

        /// <summary>
        /// The one optional argument is the panels' culture: en-US, es-US, fr-FR, de-DE or ja-JP.
        /// </summary>
        public static Form CreateWindow(params string[] args)
        {
            if (args.Length > 0) Settings.Default.language = args[0];
            var tabs = new TabControl { Dock = DockStyle.Fill };
            AddTab(tabs, "Show all", FrmShowAllcs.Instance);
            AddTab(tabs, "By type", FrmFileType.Instance);
            AddTab(tabs, "By name", FrmFileName.Instance);
            var window = new Form { Text = "UndoIt", ClientSize = new Size(900, 640) };
            window.Controls.Add(tabs);
            // The panels scale with their font, so the window is made to hold them.
            window.Load += (sender, e) => window.ClientSize += FrmShowAllcs.Instance.Size - tabs.SelectedTab.ClientSize;
            return window;
        }

        private static void AddTab(TabControl tabs, string title, Control panel)
        {
            var page = new TabPage(title) { BackColor = Color.SteelBlue };
            page.Controls.Add(panel);
            tabs.TabPages.Add(page);
        }
    }
}
