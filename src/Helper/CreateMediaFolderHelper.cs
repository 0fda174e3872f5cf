/*
 * Finds the video files directly inside one folder and moves each into a subfolder named after it.
 * The items GetMediaFolder yields are what CreateMediaFolder takes, and both resolve against the
 * constructor's path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MetaVideoEditorEvolved.Entity;

namespace MetaVideoEditorEvolved.Helper
{
    public class CreateMediaFolderHelper
    {
        private static readonly string[] videoExtensions = { ".avi", ".mkv", ".mp4", ".m4v", ".mov", ".wmv", ".mpg", ".ts" };
        private string path;

        public CreateMediaFolderHelper(string path)
        {
            this.path = path;
        }

        public IEnumerable<CreateMediaFolderItem> GetMediaFolder()
        {
            // Extensions match ignoring case, so Heat.MKV qualifies and gives the folder name
            // Heat. Subdirectories such as Done.mp4 are not files, so they are never listed.
            return Directory.GetFiles(path)
                .Where(file => videoExtensions.Contains(Path.GetExtension(file), StringComparer.OrdinalIgnoreCase))
                .Select(file => new CreateMediaFolderItem { FilePath = file, FolderName = Path.GetFileNameWithoutExtension(file) });
        }

        public void CreateMediaFolder(CreateMediaFolderItem item)
        {
            string folder = Path.Combine(path, item.FolderName);
            Directory.CreateDirectory(folder);
            File.Move(item.FilePath, Path.Combine(folder, Path.GetFileName(item.FilePath)));
        }
    }
}
