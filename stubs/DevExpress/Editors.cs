// Stands in for DevExpress (the real DevExpress is not available here): DevExpress.Xpf.Editors.Settings,
// the settings a GridColumn turns into a cell editor.
using System.Collections;
using System.Windows;

namespace DevExpress.Xpf.Editors.Settings
{
    /// <summary>Makes its GridColumn edit with an editable ComboBox listing ItemsSource.</summary>
    public class ComboBoxEditSettings : FrameworkContentElement
    {
        public IEnumerable ItemsSource { get; set; }
    }
}
