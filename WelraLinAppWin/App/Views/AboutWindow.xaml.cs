/*
 * Fills the about window's texts from TipResources format templates, using version data from two
 * AssemblyVersionInfo sources. A link button opens a product web page in the language
 * LocalizationProvider currently holds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using FenteNor.App.Localization;
using FenteNor.Cafe.Util;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Platform;

namespace FenteNor.App.Views
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
            var aboutVersionInfo = new AssemblyVersionInfo(AssemblyVersionKind.AssemblyVersion);
            // Only the first Windows line uses the compatible version. The phone line and all
            // other texts use the assembly version.
            var compatibleVersionInfo = new AssemblyVersionInfo(AssemblyVersionKind.AssemblyCompatibleVersion);

            productNameTextBlock.Content = string.Format(TipResources.TemplateFenteNorSync,
                                                          aboutVersionInfo.MajorVersion, aboutVersionInfo.MinorVersion);
            lastChangeTextBlock.Content = string.Format(TipResources.TemplateLastChange, aboutVersionInfo.BuildNumber,
                                                        DateTimeUtil.ToDisplayText(aboutVersionInfo.BuildDate, DateFormat.Date, TimeFormat.Unspecified));
            // Only the year of the build date goes into the author text.
            authorTextBlock.Content = string.Format(TipResources.TemplateAuthor, aboutVersionInfo.BuildDate.Year);
            // Two formatted lines are joined with a newline into one Text value, while the other
            // elements receive Content.
            compatibleWithTextBlock.Text = string.Format(TipResources.TemplateFenteNorForWindows,
                                                         compatibleVersionInfo.MajorVersion, compatibleVersionInfo.MinorVersion)
                                           + "\n" + string.Format(TipResources.TemplateFenteNorForWindowsPhone,
                                                                  aboutVersionInfo.MajorVersion, aboutVersionInfo.MinorVersion);
        }

        private void linkButton_Click(object sender, RoutedEventArgs e)
        {
            // The URL depends on the current code, so with "FR" it points to the "french" folder
            // and "productsfr.html".
            Process.Start(LocalizationProvider.MakeTipUrl("products"));
        }
    }
}
