/*
 * Dialog for multiple automatic searches, owned by the main window. It listens on the default
 * messenger for two things: a close request naming this window, and a media-item change that makes
 * the list scroll to and focus the named entry.
 */
using System.Windows;
using System.Windows.Controls;
using MetaVideoEditorEvolved.ViewModel;
using MetaVideoEditorEvolved.Messages;
using mveEngine.Item.Helper;
using GalaSoft.MvvmLight.Messaging;

namespace MetaVideoEditorEvolved
{
    /// <summary>
    /// Logique d'interaction pour MultiAutoSearch.xaml
    /// </summary>
    public partial class MultiAutoSearch : Window
    {
        public MultiAutoSearch()
        {
            InitializeComponent();

            //Close Messages
            Messenger.Default.Register<CloseMessage>(this, message =>
            {
                if (message.WindowToClose == WindowType.MultiAutoSearch)
                    this.Close();
            });

            //Scroll on MediaItem
            Messenger.Default.Register<MediaItemChanged>(this, message =>
            {
                // ContainerFromItem gives null when the item isn't in the list or has no generated
                // container yet, so the null case skips scrolling.
                var item = listBox.ItemContainerGenerator.ContainerFromItem(message.SearchItem) as ListBoxItem;
                if (item != null)
                {
                    listBox.ScrollIntoView(item);
                    item.Focus();
                }
            });

            //Centrage fênetre
            this.Owner = Application.Current.MainWindow;
        }

    }
}
