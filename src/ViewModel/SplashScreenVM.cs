/*
 * Once the splash window's loaded command runs, loads the library from the configured root folders
 * on a background worker and then closes the splash screen.
 */
using System.ComponentModel;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using MetaVideoEditorEvolved.Messages;
using mveEngine;
using mveEngine.Controller;

namespace MetaVideoEditorEvolved.ViewModel
{
    public class SplashScreenVM : ViewModelBase
    {
        private BackgroundWorker bwLoad = new BackgroundWorker();

        public SplashScreenVM(bool isRebuild)
        {
            LoadedCommand = new RelayCommand(() => bwLoad.RunWorkerAsync());

            bwLoad.DoWork += (s, e) => Library.Load(Config.Instance.RootFolders);
            bwLoad.RunWorkerCompleted += (s, e) =>
            {
                // At startup the main window is opened before the splash closes, in that order. On
                // a rebuild only the close is sent, since the main window already exists.
                if (!isRebuild)
                    Messenger.Default.Send(new OpenWindowMessage { WindowToOpen = WindowType.MainWindow });
                Messenger.Default.Send(new CloseMessage { WindowToClose = WindowType.SplashScreen });
            };
        }

        public ICommand LoadedCommand { get; private set; }
    }
}
