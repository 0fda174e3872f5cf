/*
 * Searches the movie database with the search text and copies the chosen result's title and URL
 * onto the media item being edited. SearchText starts as the item's title. SearchMedia must fill
 * Results and SelectedItem must be set before UpdateItemSelected runs.
 */
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using mveEngine.Item;
using mveEngine.Item.Helper;

namespace MetaVideoEditorEvolved.ViewModel
{
    public class SearchVM : ViewModelBase
    {
        private MediaItem item;

        public SearchVM(MediaItem item)
        {
            this.item = item;
            SearchText = item.Title;
        }

        public string SearchText { get; set; }

        public ObservableCollection<MediaItem> Results { get; } = new ObservableCollection<MediaItem>();

        public MediaItem SelectedItem { get; set; }

        public void SearchMedia()
        {
            Results.Clear();
            // Blank or whitespace-only text leaves Results empty without querying the database.
            if (string.IsNullOrWhiteSpace(SearchText))
                return;

            foreach (MediaItem result in MovieDatabase.Search(SearchText))
                Results.Add(result);
        }

        public void UpdateItemSelected()
        {
            item.Title = SelectedItem.Title;
            item.Url = SelectedItem.Url;
        }
    }
}
