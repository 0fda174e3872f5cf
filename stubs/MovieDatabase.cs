// Stands in for the online movie database, which can't be reached from here: searches MovieDatabase.xml beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace mveEngine.Item.Helper
{
    public static class MovieDatabase
    {
        public static List<MediaItem> Search(string title)
        {
            using (var stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MovieDatabase.xml")))
                return ((List<MediaItem>)new XmlSerializer(typeof(List<MediaItem>)).Deserialize(stream))
                    .Where(film => film.Title.IndexOf(title, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        }
    }
}
