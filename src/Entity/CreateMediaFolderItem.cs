/*
 * Pairs a video file's path with the name of the folder it is moved into.
 */
namespace MetaVideoEditorEvolved.Entity
{
    public class CreateMediaFolderItem
    {
        public string FilePath { get; set; }
        public string FolderName { get; set; }
    }
}
