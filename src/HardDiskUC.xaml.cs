/*
 * WPF user control built entirely from XAML markup, with no extra behavior.
 */
using System.Windows.Controls;

namespace UndoIt
{
    public partial class HardDiskUC : UserControl
    {
        public HardDiskUC()
        {
            InitializeComponent();
        }
    }
}
