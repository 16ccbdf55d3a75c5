/*
 * WPF user control whose layout comes wholly from its XAML; code-behind adds nothing.
 */
using System.Windows.Controls;

namespace UndoIt
{
    public partial class HardDiskSpaceUC : UserControl
    {
        public HardDiskSpaceUC()
        {
            InitializeComponent();
        }
    }
}
