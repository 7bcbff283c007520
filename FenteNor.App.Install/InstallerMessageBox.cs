/*
 * Shows a modal message box on its own STA thread and blocks the caller until the user answers.
 * Show puts its arguments in static fields, starts the thread and waits on an auto-reset event;
 * ShowAsync reads those fields, shows the box, stores the answer in another static field and then
 * sets the event. All calls share this static state.
 */
using System.Threading;
using System.Windows;

namespace FenteNor.App.Install {
  public class InstallerMessageBox {
    private static AutoResetEvent messageBoxClosedEvent = new AutoResetEvent(false);
    private static string text;
    private static string caption;
    private static MessageBoxButton messageBoxButtons;
    private static MessageBoxResult messageBoxResult;

    public static MessageBoxResult Show(string text, string caption, MessageBoxButton messageBoxButtons) {
      InstallerMessageBox.text = text;
      InstallerMessageBox.caption = caption;
      InstallerMessageBox.messageBoxButtons = messageBoxButtons;
      var thread = new Thread(ShowAsync);
      // WPF windows can only be created on an STA thread.
      thread.SetApartmentState(ApartmentState.STA);
      thread.IsBackground = true;

      thread.Start();
      messageBoxClosedEvent.WaitOne();

      return messageBoxResult;
    }

    private static void ShowAsync() {
      // An invisible 1x1 topmost window, placed 10 pixels past the bottom-right corner of the
      // virtual screen, owns the box so it can come to the front without anything else showing.
      var window = new Window {
        WindowStartupLocation = WindowStartupLocation.Manual,
        Left = SystemParameters.VirtualScreenLeft + SystemParameters.VirtualScreenWidth + 10,
        Top = SystemParameters.VirtualScreenTop + SystemParameters.VirtualScreenHeight + 10,
        Height = 1,
        Width = 1,
        Topmost = true
      };

      window.Show();
      window.Activate();
      window.Focus();

      messageBoxResult = MessageBox.Show(window, text, caption, messageBoxButtons);

      window.Close();

      // Set only after the result is stored and the window closed, so Show returns the final
      // answer.
      messageBoxClosedEvent.Set();
    }
  }
}
