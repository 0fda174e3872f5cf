/*
 * Edits a working copy of the configured library root folders. Nothing reaches Config until
 * SaveCommand copies the list back, writes it to disk and asks the settings window to close.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using MetaVideoEditorEvolved.Messages;
using mveEngine;

namespace MetaVideoEditorEvolved.ViewModel
{
    public class SettingsVM : ViewModelBase
    {
        public SettingsVM()
        {
            RootFolders = new ObservableCollection<string>(Config.Instance.RootFolders);

            AddFolderCommand = new RelayCommand(() =>
            {
                // A cancelled dialog adds nothing, and a folder already in the list is not added
                // again.
                using (FolderBrowserDialog folderBrowserD = new FolderBrowserDialog())
                    if (folderBrowserD.ShowDialog() == DialogResult.OK && !RootFolders.Contains(folderBrowserD.SelectedPath))
                        RootFolders.Add(folderBrowserD.SelectedPath);
            });

            // The command is enabled only when a folder is selected; removing a folder no longer
            // in the list does nothing.
            RemoveFolderCommand = new RelayCommand(() => RootFolders.Remove(SelectedFolder), () => SelectedFolder != null);

            SaveCommand = new RelayCommand(() =>
            {
                // ToList gives Config its own list, so later edits to RootFolders here don't alter
                // the saved settings.
                Config.Instance.RootFolders = RootFolders.ToList();
                Config.Instance.Save();
                Messenger.Default.Send(new CloseMessage { WindowToClose = WindowType.SettingsWindow });
            });
        }

        public ObservableCollection<string> RootFolders { get; private set; }

        public string SelectedFolder { get; set; }

        public ICommand AddFolderCommand { get; private set; }

        public ICommand RemoveFolderCommand { get; private set; }

        public ICommand SaveCommand { get; private set; }
    }
}
