// Stands in for DevExpress (the real DevExpress is not available here): XAML namespace mapping and
// the namespaces the code imports without using anything from them.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/ribbon", "DevExpress.Xpf.Ribbon")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors.Settings")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/bars", "DevExpress.Xpf.Bars")]

// DevExpress.Xpf.Editors exists through DevExpress.Xpf.Editors.Settings (Editors.cs).
namespace DevExpress.Xpf.Grid.Native
{
    internal class NamespaceMarker { }
}

namespace DevExpress.Xpf.LayoutControl
{
    internal class NamespaceMarker { }
}
