/*
 * Splash window whose view model, built with a rebuild flag, does the startup work. The window
 * reacts to the view model's messages by closing itself or opening a new main window. Both
 * handlers are registered on load, before the loaded command runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using GalaSoft.MvvmLight.Messaging;
using System.Runtime.CompilerServices;
using MetaVideoEditorEvolved.ViewModel;
using MetaVideoEditorEvolved.Messages;

namespace MetaVideoEditorEvolved
{
    /// <summary>
    /// Logique d'interaction pour SplashScreen.xaml
    /// </summary>
    public partial class SplahScreen : Window
    {
        private bool isRebuild;

        private SplashScreenVM vm;

        public SplahScreen()
        {
            InitializeComponent();
            // isRebuild still holds its default false here, so this view model is built as a
            // non-rebuild one.
            vm = new SplashScreenVM(isRebuild);
            this.DataContext = vm;
        }

        /// <summary>
        /// Initialisation du SplashScreen
        /// </summary>
        /// <param name="isRebuild"></param>
        public SplahScreen(bool isRebuild)
            : this()
        {
            this.isRebuild = isRebuild;

            // The owner is set only when a main window exists and isn't this splash, since a
            // window can't own itself.
            if (Application.Current.MainWindow != null && Application.Current.MainWindow != this)
            {
                this.Owner = Application.Current.MainWindow;
            }

            // Replaces the view model made by this() with one built from the given flag.
            vm = new SplashScreenVM(this.isRebuild);
            this.DataContext = vm;
        }

        /// <summary>
        /// Fonction Loader
        /// Appelée quand la fenêtre se charge
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Registering before LoadedCommand runs ensures close or open messages sent during
            // that command are received.
            Messenger.Default.Register<CloseMessage>(this, message =>
            {
                if (message.WindowToClose == WindowType.SplashScreen)
                    this.Close();
            });

            Messenger.Default.Register<OpenWindowMessage>(this, message =>
            {
                if (message.WindowToOpen == WindowType.MainWindow)
                {
                    new MainWindow().Show();
                }
            });

            // Executes with a null parameter; the command's work is defined in the view model.
            vm.LoadedCommand.Execute(null);
        }
    }
}
