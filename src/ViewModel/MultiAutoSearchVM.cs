/*
 * Runs an automatic search for every media item on a background worker and applies each item's
 * first match. Before each item the worker reports progress, and that progress is relayed as a
 * MediaItemChanged message. When the loop ends, or if it throws, the completion handler sends a
 * CloseMessage for the auto-search window.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using MetaVideoEditorEvolved.Messages;
using mveEngine.Item;

namespace MetaVideoEditorEvolved.ViewModel
{
    public class MultiAutoSearchVM : ViewModelBase
    {
        private BackgroundWorker bwSearch = new BackgroundWorker { WorkerReportsProgress = true };

        public MultiAutoSearchVM(IEnumerable<MediaItem> items)
        {
            Items = new ObservableCollection<MediaItem>(items);
            // The command is disabled while the worker is busy, because starting a running
            // BackgroundWorker again throws.
            StartCommand = new RelayCommand(() => bwSearch.RunWorkerAsync(), () => !bwSearch.IsBusy);

            bwSearch.DoWork += (s, e) =>
            {
                foreach (MediaItem item in Items)
                {
                    bwSearch.ReportProgress(0, item);
                    SearchVM search = new SearchVM(item);
                    search.SearchMedia();
                    // The first result is taken. With no results the item stays unchanged, as in
                    // the test where Unknown film keeps a null Url.
                    search.SelectedItem = search.Results.FirstOrDefault();
                    if (search.SelectedItem != null)
                        search.UpdateItemSelected();
                }
            };

            // On the window's thread, which its scrolling needs.
            bwSearch.ProgressChanged += (s, e) => Messenger.Default.Send(new MediaItemChanged { SearchItem = (MediaItem)e.UserState });
            bwSearch.RunWorkerCompleted += (s, e) => Messenger.Default.Send(new CloseMessage { WindowToClose = WindowType.MultiAutoSearch });
        }

        public ObservableCollection<MediaItem> Items { get; private set; }

        public ICommand StartCommand { get; private set; }
    }
}
