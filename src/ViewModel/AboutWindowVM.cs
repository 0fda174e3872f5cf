/*
 * Supplies the running assembly's version to the About window for binding.
 */
using System;
using System.Reflection;


using mveEngine;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

namespace MetaVideoEditorEvolved.ViewModel
{
    public class AboutWindowVM : ViewModelBase
    {
        private Version currentVersion;

        public Version CurrentVersion
        {
            get { return currentVersion; }
            set
            {
                currentVersion = value;
                RaisePropertyChanged("CurrentVersion");
            }
        }

        public AboutWindowVM()
        {
            // Sets the field directly, so no change notification is raised during construction.
            currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
