/*
 * Relative URIs of the two window XAML files, resolved against the application when they are used.
 */
using System;

namespace FenteNor.App.Views
{
    public static class ViewConstants
    {
        public static readonly Uri MainWindow = new Uri("/App/Views/MainWindow.xaml", UriKind.Relative);
        public static readonly Uri MainWindowCommandLineMode = new Uri("/App/Views/MainWindowCommandLineMode.xaml", UriKind.Relative);
    }
}
