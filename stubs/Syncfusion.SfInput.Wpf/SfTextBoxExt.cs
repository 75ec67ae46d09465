// Plain stand-in for Syncfusion's SfTextBoxExt (assembly Syncfusion.SfInput.Wpf), which is not
// served here: an ordinary TextBox under the same names.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Controls.Input")]

namespace Syncfusion.Windows.Controls.Input
{
    public class SfTextBoxExt : TextBox
    {
    }
}
