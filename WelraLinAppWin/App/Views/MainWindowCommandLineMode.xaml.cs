/*
 * Code-behind that only loads the window's markup through InitializeComponent and adds no behavior
 * of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace FenteNor.App.Views
{
    /// <summary>
    /// Interaction logic for MainWindowCommandLineMode.xaml
    /// </summary>
    public partial class MainWindowCommandLineMode : Window
    {
        public MainWindowCommandLineMode()
        {
            InitializeComponent();
        }
    }
}
