/*
 * Builds the control's content from its XAML through InitializeComponent, nothing more.
 */
using System.Windows.Controls;

namespace UndoIt
{
    public partial class MoreUC : UserControl
    {
        public MoreUC()
        {
            InitializeComponent();
        }
    }
}
