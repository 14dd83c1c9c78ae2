// Stands in for DevExpress (the real DevExpress is not available here): DevExpress.Xpf.Ribbon, a
// plain WPF Window without a ribbon.
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Ribbon
{
    public class DXRibbonWindow : DXWindow
    {
    }
}
