/*
 * Wraps a ZaojiazixunControl built for 贵州, so the calculator opens on Guizhou's rates with that
 * province selected.
 */
using System.Windows.Controls;

namespace costassistant.dataManagement.feeStandard
{
    /// <summary>
    /// 贵州的造价咨询收费计算器（ZaojiazixunControl，先选中贵州）
    /// </summary>
    public class ZaojiazixunForGuizhouControl : UserControl
    {
        public ZaojiazixunForGuizhouControl()
        {
            Content = new ZaojiazixunControl("贵州");
        }
    }
}
