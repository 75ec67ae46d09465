/*
 * Keeps static references to the splash view and the main window, and shows, places or closes them
 * on request. The caller must assign both references before using them.
 */
using System;
using Jalredex.PlusLoader.Presentation.Views;

namespace Jalredex.PlusLoader.Presentation.Utility
{
    public class Splasher
    {
        private static SplashScreenView splashScreen;
        private static PlusLoaderMain mainScreen;

        public static SplashScreenView SplashScreen
        {
            get { return splashScreen; }
            set { splashScreen = value; }
        }

        /// <summary>
        /// Only the splash view is null-checked here, so MainWindow has to be set first or the
        /// panel access throws.
        /// </summary>
        public static void ShowSplashScreen()
        {
            if (splashScreen != null)
            {
                mainScreen.panelMain.Content = SplashScreen;
            }
        }

        public static void CloseSplashScreen()
        {
        }
        public static PlusLoaderMain MainWindow
        {
            get { return mainScreen; }
            set { mainScreen = value; }
        }

        public static void ShowMainWindow()
        {
            if (mainScreen != null)
            {
                mainScreen.Show();
            }
        }

        public static void CloseMainWindow()
        {
            if (mainScreen != null)
            {
                mainScreen.Close();
                // The window is disposed only when it implements IDisposable, and the stored
                // reference is kept afterwards.
                if (mainScreen is IDisposable)
                    (mainScreen as IDisposable).Dispose();

            }
        }
    }
}
