using System;
using System.Windows;
using System.Windows.Controls;
using Jalredex.PlusLoader.Presentation.Utility;

namespace Jalredex.PlusLoader.Presentation.Views
{
    /// <summary>
    /// Interaction logic for PrintView.xaml
    /// </summary>
    /// <remarks>
    /// Shows the constants sheet and prints it.
    /// </remarks>
    public partial class PrintView : UserControl
    {
        private static PrintView instance;

        public PrintView()
        {
            InitializeComponent();
            Instance = this;
        }

        /// <summary>
        /// Gets or sets the shared instance of the view.
        /// </summary>
        public static PrintView Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PrintView();
                }

                return instance;
            }

            set
            {
                instance = value;
            }
        }

        /// <summary>
        /// Prints the sheet as shown: title, constants and footer.
        /// </summary>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            PrintHelper.PrintGaugeConstant(lblPrintTitle.Content + Environment.NewLine + Environment.NewLine
                + lblPrintData1.Content + Environment.NewLine + Environment.NewLine + lblPrintFooter.Content);
        }

        /// <summary>
        /// Goes back to the configuration; the Print tab stays usable for the next round.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            NavigationAction.MainLayoutNavigation();
            MainLayout.Instance.PrintButton.IsEnabled = true;
        }
    }
}
