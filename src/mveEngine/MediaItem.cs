/*
 * A media entry with a title and a URL, which a search result can supply.
 */
namespace mveEngine.Item
{
    public class MediaItem
    {
        public string Title { get; set; }
        public string Url { get; set; }
    }
}
