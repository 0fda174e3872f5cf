/*
 * Search dialog owned by the main window. It focuses and selects the query box on load and
 * searches when Enter is pressed. Double-clicking a result applies it and closes the dialog, and
 * it also closes on a matching close message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using MetaVideoEditorEvolved.ViewModel;
using MetaVideoEditorEvolved.Messages;
using System.Diagnostics;
using GalaSoft.MvvmLight.Messaging;

namespace MetaVideoEditorEvolved
{
    /// <summary>
    /// Logique d'interaction pour Search.xaml
    /// </summary>
    public partial class Search : Window
    {
        public Search()
        {
            InitializeComponent();
            //Centrage fênetre
            this.Owner = Application.Current.MainWindow;

            //Close Messages
            Messenger.Default.Register<CloseMessage>(this, message =>
            {
                if (message.WindowToClose == WindowType.Search)
                    this.Close();
            });
        }

        private void NavigateHyperlink_Click(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link's absolute URI through the shell; marking the event handled keeps the
            // hyperlink from also navigating on its own.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void ListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click with no selection does nothing; otherwise the view model applies the
            // selected result before the window closes.
            if (ListBoxMediaItem.SelectedItem != null)
            {
                (this.DataContext as SearchVM).UpdateItemSelected();

                this.Close();
            }
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Any other key just edits the text; only Enter starts a search.
            if (e.Key == Key.Enter)
                (this.DataContext as SearchVM).SearchMedia();
        }        

        private void SearchWindow_Loaded(object sender, RoutedEventArgs e)
        {
            SearchBox.Focus();
            // Selecting the existing query lets typing replace it at once.
            SearchBox.SelectAll();
        }
    }
}
