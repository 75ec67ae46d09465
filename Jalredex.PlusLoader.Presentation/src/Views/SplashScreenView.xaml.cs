using System.Windows.Controls;

namespace Jalredex.PlusLoader.Presentation.Views
{
    /// <summary>
    /// Shown while the program starts, with the progress message of MessageListener.
    /// </summary>
    public partial class SplashScreenView : UserControl
    {
        public SplashScreenView()
        {
            InitializeComponent();
        }
    }
}
