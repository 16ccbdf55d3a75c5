using System;
using System.Drawing;
using System.Windows.Forms;

namespace UndoIt.Example
{
    /// <summary>
    /// A window that hosts the three panels, one to a tab.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(CreateWindow());
        }

        public static Form CreateWindow()
        {
            var tabs = new TabControl { Dock = DockStyle.Fill };
            AddTab(tabs, "Show all", FrmShowAllcs.Instance);
            AddTab(tabs, "By type", FrmFileType.Instance);
            AddTab(tabs, "By name", FrmFileName.Instance);
            var window = new Form { Text = "UndoIt", ClientSize = new Size(900, 640) };
            window.Controls.Add(tabs);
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
