/*
 * Builds the media library as one item per subfolder of each existing root folder, titled with the
 * subfolder's name. Missing roots are skipped and loose files are ignored.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using mveEngine.Item;

namespace mveEngine.Controller
{
    public static class Library
    {
        public static List<MediaItem> Items { get; private set; } = new List<MediaItem>();

        public static void Load(IEnumerable<string> rootFolders)
        {
            Items = rootFolders.Where(Directory.Exists)
                .SelectMany(root => Directory.GetDirectories(root))
                .Select(folder => new MediaItem { Title = Path.GetFileName(folder) })
                .ToList();
        }
    }
}
