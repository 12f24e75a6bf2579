using DevExpress.Xpf.Ribbon;

namespace AppControls
{
    /// <summary>A screen's list of MyTabItem pages, one of them selected.</summary>
    public class MyBackStage : BackstageViewControl
    {
    }
}
