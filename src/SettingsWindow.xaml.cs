/*
 * Settings window owned by the main window that closes itself when a close message names it.
 */
using System.Windows;
using System.Windows.Controls;

using mveEngine;
using mveEngine.Item;
using MetaVideoEditorEvolved.ViewModel;
using MetaVideoEditorEvolved.Messages;
using GalaSoft.MvvmLight.Messaging;

namespace MetaVideoEditorEvolved
{
    /// <summary>
    /// Logique d'interaction pour SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            InitializeComponent();

            // Messages naming other windows are ignored, so one broadcast closes only its target.
            Messenger.Default.Register<CloseMessage>(this, message =>
            {
                if (message.WindowToClose == WindowType.SettingsWindow)
                    this.Close();
            });

            //Centrage fênetre
            this.Owner = Application.Current.MainWindow;
        }
    }
}
