/*
 * Supplies fixed styling values: a white background brush and the Metro visual style from the
 * Syncfusion skin manager.
 */
using Syncfusion.SfSkinManager;
using System.Windows.Media;

namespace Jalredex.PlusLoader.Presentation.Utility
{
    public static class ThemeSettings
    {

        /// <summary>
        /// Brushes.White is frozen, so this brush cannot be modified.
        /// </summary>
        private static readonly SolidColorBrush backgroundbrush = Brushes.White;
        private static readonly VisualStyles theme = VisualStyles.Metro;

        public static SolidColorBrush Background
        {
            get { return backgroundbrush; }
        }

        public static VisualStyles Theme
        {
            get { return theme; }
        }
    }
}
