// Plain stand-in for Syncfusion's skin manager (assembly Syncfusion.SfSkinManager.WPF), which is
// not served here: the visual style names only.
namespace Syncfusion.SfSkinManager
{
    public enum VisualStyles
    {
        Metro
    }
}
