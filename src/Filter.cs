/*
 * Ties a chance-of-recovery filter to its view. The user control binds to the filter, and its
 * tblTitle text follows the language resource keyed by the title. Once the owner assigns a button
 * or a context-menu grid, clicks there flip IsSelected, which raises PropertyChanged and then
 * filterSelectedChangedDelegate with the new state.
 */
using KFS.FileSystems;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace UndoIt
{
    /// <summary>
    /// A chance-of-recovery filter of the scan page. Its user control shows the title, whose
    /// language key is Title, and its state; it sits on a button or, under More..., in a grid of
    /// the context menu. A click turns it on or off.
    /// </summary>
    public class Filter : INotifyPropertyChanged
    {
        public delegate void FilterSelectedChangedDelegate(bool _isSelected);
        public event FilterSelectedChangedDelegate filterSelectedChangedDelegate;
        public event PropertyChangedEventHandler PropertyChanged;

        private readonly UserControl userControl;
        private Button filterButton;
        private Grid contextMenuGrid;
        private bool isSelected;

        public Filter(string _title, UserControl _userControl, bool _isMore)
        {
            Title = _title;
            IsMore = _isMore;
            userControl = _userControl;
            userControl.DataContext = this;
            // A dynamic resource reference, so the text changes whenever the resource under that
            // key is replaced.
            TitleTextBlock.SetResourceReference(TextBlock.TextProperty, _title);
        }

        public string Title { get; private set; }
        public bool IsMore { get; private set; }
        public FileRecoveryStatus FileRecoveryStatus { get; set; }

        public string TitleContextMenu
        {
            get { return TitleTextBlock.Text; }
            // Setting a local value replaces the resource reference, so the title stops following
            // the language.
            set { TitleTextBlock.Text = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            // Raises PropertyChanged on every set, even when the value is unchanged.
            set { isSelected = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected))); }
        }

        public Button FilterButton
        {
            get { return filterButton; }
            set
            {
                filterButton = value;
                filterButton.Content = userControl;
                // A More filter gets no click handler here; it is toggled only through its
                // context-menu grid.
                if (!IsMore)
                {
                    filterButton.Click += (sender, e) => Toggle();
                }
            }
        }

        public Grid ContextMenuGrid
        {
            get { return contextMenuGrid; }
            set
            {
                contextMenuGrid = value;
                // A transparent background, unlike none, lets the whole grid take mouse clicks,
                // not only the control's drawn parts.
                contextMenuGrid.Background = Brushes.Transparent;
                contextMenuGrid.Children.Add(userControl);
                contextMenuGrid.MouseLeftButtonUp += (sender, e) => Toggle();
            }
        }

        private TextBlock TitleTextBlock
        {
            // Searched by name on each read; a user control without tblTitle yields null, and the
            // constructor would then fail.
            get { return (TextBlock)userControl.FindName("tblTitle"); }
        }

        private void Toggle()
        {
            IsSelected = !IsSelected;
            filterSelectedChangedDelegate?.Invoke(IsSelected);
        }
    }
}
