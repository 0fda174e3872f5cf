/*
 * Names the application's windows so that open and close messages can target one of them.
 */
namespace MetaVideoEditorEvolved.Messages
{
    public enum WindowType
    {
        MainWindow,
        SplashScreen,
        Search,
        MultiAutoSearch,
        SettingsWindow,
        CreateMediaFolderWindow
    }
}
