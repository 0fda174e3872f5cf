/*
 * A modal window, owned by the application's main window, that closes itself when a CloseMessage
 * naming CreateMediaFolderWindow arrives, while close messages naming any other window are
 * ignored.
 */
using System.Windows;
using MetaVideoEditorEvolved.Messages;
using GalaSoft.MvvmLight.Messaging;

namespace MetaVideoEditorEvolved
{
    public partial class CreateMediaFolderWindow : Window
    {
        public CreateMediaFolderWindow()
        {
            InitializeComponent();

            Messenger.Default.Register<CloseMessage>(this, message =>
            {
                if (message.WindowToClose == WindowType.CreateMediaFolderWindow)
                    this.Close();
            });

            //Centrage fênetre
            this.Owner = Application.Current.MainWindow;
        }
    }
}
