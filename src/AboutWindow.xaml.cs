/*
 * A modal about window, owned by the application's current main window.
 */
using System.Windows;

namespace MetaVideoEditorEvolved
{
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
            //Centrage fênetre
            this.Owner = Application.Current.MainWindow;
        }
    }
}
