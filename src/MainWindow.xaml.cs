/*
 * Main window that lists the library's media items and opens the search, auto-search,
 * media-folder, settings and about dialogs modally. After the search and auto-search dialogs
 * close, the list is redrawn; after the settings dialog, it is rebound.
 */
using System.Windows;
using MetaVideoEditorEvolved.ViewModel;
using mveEngine.Controller;
using mveEngine.Item;

namespace MetaVideoEditorEvolved
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // Takes over from the splash screen as the Owner of the other windows.
            Application.Current.MainWindow = this;
            listBox.ItemsSource = Library.Items;
        }

        private void Search_Click(object sender, RoutedEventArgs e)
        {
            if (listBox.SelectedItem == null)
                return;

            new Search { DataContext = new SearchVM((MediaItem)listBox.SelectedItem) }.ShowDialog();
            // MediaItem raises no change notifications, so the list is redrawn by hand to show a
            // title the search changed.
            listBox.Items.Refresh();
        }

        private void AutoSearch_Click(object sender, RoutedEventArgs e)
        {
            new MultiAutoSearch { DataContext = new MultiAutoSearchVM(Library.Items) }.ShowDialog();
            listBox.Items.Refresh();
        }

        private void CreateMediaFolder_Click(object sender, RoutedEventArgs e)
        {
            new CreateMediaFolderWindow().ShowDialog();
        }

        private void Settings_Click(object sender, RoutedEventArgs e)
        {
            new SettingsWindow().ShowDialog();
            new SplahScreen(true).ShowDialog();
            // Library.Load assigns a new list to Items, so the old binding would keep showing the
            // previous items.
            listBox.ItemsSource = Library.Items;
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            new AboutWindow().ShowDialog();
        }
    }
}
