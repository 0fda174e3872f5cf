/*
 * Messenger payload naming the media item the auto-search is currently processing.
 */
using mveEngine.Item;

namespace MetaVideoEditorEvolved.Messages
{
    public class MediaItemChanged
    {
        public MediaItem SearchItem { get; set; }
    }
}
