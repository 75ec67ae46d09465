// Plain stand-in for Syncfusion's SfBusyIndicator (assembly Syncfusion.SfBusyIndicator.WPF), which
// is not served here: a running progress bar that is seen only while busy.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Controls.Notification")]

namespace Syncfusion.Windows.Controls.Notification
{
    public class SfBusyIndicator : ProgressBar
    {
        public SfBusyIndicator()
        {
            IsIndeterminate = true;
            Visibility = Visibility.Hidden;
        }

        public bool IsBusy
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Hidden; }
        }
    }
}
