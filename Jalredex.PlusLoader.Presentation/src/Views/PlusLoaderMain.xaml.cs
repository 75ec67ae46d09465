using System.Windows;
using Jalredex.PlusLoader.Presentation.Utility;

namespace Jalredex.PlusLoader.Presentation.Views
{
    /// <summary>
    /// The program's one window; every screen is shown in its frame panelMain.
    /// </summary>
    public partial class PlusLoaderMain : Window
    {
        public PlusLoaderMain()
        {
            InitializeComponent();
            Instance = this;
            Background = ThemeSettings.Background;
        }

        /// <summary>
        /// Gets the main window, set when it is created.
        /// </summary>
        public static PlusLoaderMain Instance { get; private set; }
    }
}
