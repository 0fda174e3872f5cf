/*
 * Drives the media-folder creation window. Setting Path records the folder in the list, builds a
 * helper for it and reloads Items from that helper. Execute hands the helper and items to a
 * background worker that calls CreateMediaFolder on each item in turn. While the worker runs, both
 * close and execute are disabled. Worker errors are shown in a message box once it completes.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using MetaVideoEditorEvolved.Entity;
using MetaVideoEditorEvolved.Helper;
using MetaVideoEditorEvolved.Messages;
using mveEngine;
using mveEngine.Controller;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;

namespace MetaVideoEditorEvolved.ViewModel
{
    public class CreateMediaFolderVM : ViewModelBase
    {
        /// <summary>
        /// Its IsBusy flag gates CloseCommand and ExecuteCommand, so neither can start while
        /// folders are being created.
        /// </summary>
        private BackgroundWorker bwMoveMedia = new BackgroundWorker();
        private string path;

        private CreateMediaFolderHelper helper;

        private ObservableCollection<CreateMediaFolderItem> items = new ObservableCollection<CreateMediaFolderItem>();
        private ObservableCollection<string> folderMediaList;

        public CreateMediaFolderVM()
        {
            CloseCommand = new RelayCommand(() =>
            {
                Messenger.Default.Send(new CloseMessage { WindowToClose = WindowType.CreateMediaFolderWindow });
            }, () => bwMoveMedia != null && !bwMoveMedia.IsBusy);

            ExecuteCommand = new RelayCommand(() =>
            {
                // Passes the helper and item list current at execute time as the worker argument.
                bwMoveMedia.RunWorkerAsync(Tuple.Create(helper, Items));
            }, () => !string.IsNullOrEmpty(Path) && Items != null && Items.Any() && bwMoveMedia != null && !bwMoveMedia.IsBusy);

            ChooseDirectoryCommand = new RelayCommand(() =>
            {
                using (FolderBrowserDialog folderBrowserD = new FolderBrowserDialog())
                    if (folderBrowserD.ShowDialog() == DialogResult.OK)
                    {
                        // A cancelled dialog leaves Path unchanged; an accepted one triggers the
                        // full reload in the Path setter.
                        this.Path = folderBrowserD.SelectedPath;
                    }
            });

            // Seeds the choices with the configured root folders; paths chosen later are appended.
            folderMediaList = new ObservableCollection<string>(Config.Instance.RootFolders);

            //Move Medias Background Worker
            bwMoveMedia.DoWork += (object s, DoWorkEventArgs e) =>
            {
                // Helper and items as at Execute, since Path may change while this runs.
                var work = (Tuple<CreateMediaFolderHelper, ObservableCollection<CreateMediaFolderItem>>)e.Argument;
                // Items are handled one at a time in list order; an exception stops the loop and
                // reaches RunWorkerCompleted as e.Error.
                foreach (CreateMediaFolderItem item in work.Item2)
                    work.Item1.CreateMediaFolder(item);
            };

            bwMoveMedia.RunWorkerCompleted += (s, e) =>
            {
                // A successful run shows nothing.
                if (e.Error != null)
                    MessageBox.Show(e.Error.Message);
            };
        }

        public ObservableCollection<string> FolderMediaList
        {
            get
            {
                return folderMediaList;
            }
        }

        public ObservableCollection<CreateMediaFolderItem> Items
        {
            get
            {
                return items;
            }
            set
            {
                items = value;
                RaisePropertyChanged("Items");
            }
        }

        public ICommand CloseCommand { get; private set; }

        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                // Adds the path only if absent, so choosing the same folder twice leaves one
                // entry.
                if (!this.FolderMediaList.Contains(value))
                    FolderMediaList.Add(value);

                // The helper and Items are replaced before the path is stored, so Items raises its
                // notification ahead of Path.
                this.helper = new CreateMediaFolderHelper(value);
                this.Items = new ObservableCollection<CreateMediaFolderItem>(helper.GetMediaFolder());
                path = value;
                RaisePropertyChanged("Path");
            }
        }

        public ICommand ChooseDirectoryCommand { get; private set; }

        public ICommand ExecuteCommand { get; private set; }
    }
}
