/*
 * Shows an error message in the errmsg label, set through the string constructor, and calls
 * NavigationHelper.Close when the close button is clicked.
 */
namespace Jalredex.PlusLoader.Presentation.Views
{
    using System.Windows.Controls;
    using System.Windows;
    using Helper;

    /// <summary>
    /// Interaction logic for ErrorView.xaml
    /// </summary>
    public partial class ErrorView : UserControl
    {
        public ErrorView()
        {
            InitializeComponent();
        }

        public ErrorView(string message)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates errmsg; the parameterless constructor
            // leaves the markup content as it is.
            errmsg.Content = message;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            NavigationHelper.Close();
        }
    }
}
