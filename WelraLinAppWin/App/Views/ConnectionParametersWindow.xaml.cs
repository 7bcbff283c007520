/*
 * Shows the address and port that clients should use. When the server is bound to "localhost", the
 * window lists every address from NetUtil.IpAddresses instead of that name.
 */
using System.Windows;
using System.Windows.Controls;

using FenteNor.App.Server;
using FenteNor.App.ViewModel;
using FenteNor.Cafe.Net;

namespace FenteNor.App.Views
{
    /// <summary>
    /// Interaction logic for ConnectionParametersWindow.xaml
    /// </summary>
    public partial class ConnectionParametersWindow : Window
    {
        public ConnectionParametersWindow()
        {
            InitializeComponent();

            var syncServer = TipViewModel.Instance.SyncServer;
            if (syncServer.IpAddress != "localhost")
            {
                ipAddressTextBlock.Text = syncServer.IpAddress;
            }
            else
            {
                var result = "";
                foreach (var ipAddress in NetUtil.IpAddresses)
                {
                    // A newline goes only between entries, so addresses A and B give "A\nB", and
                    // an empty list gives empty text.
                    if (result != "")
                    {
                        result += "\n";
                    }
                    result += ipAddress;
                }
                ipAddressTextBlock.Text = result;
            }
            portNumberTextBlock.Text = syncServer.PortNumber.ToString();
        }
    }
}
