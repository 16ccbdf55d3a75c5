/*
 * User control code-behind that only loads its markup and adds no behavior.
 */
using System.Windows.Controls;

namespace UndoIt
{
    public partial class FolderUC : UserControl
    {
        public FolderUC()
        {
            InitializeComponent();
        }
    }
}
