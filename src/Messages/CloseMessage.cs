/*
 * Messenger payload asking the window of the named type to close.
 */
namespace MetaVideoEditorEvolved.Messages
{
    public class CloseMessage
    {
        public WindowType WindowToClose { get; set; }
    }
}
