/*
 * Carries which window a receiver should open; the splash screen acts on MainWindow requests.
 */
using GalaSoft.MvvmLight.Command;
using mveEngine.Item;

namespace MetaVideoEditorEvolved.Messages
{
    public class OpenWindowMessage
    {
        public OpenWindowMessage() { }
                
        public WindowType WindowToOpen
        {
            get;
            set;
        }
    }
}
