/*
 * Wraps a ZaojiazixunControl built for 四川, so the calculator opens on Sichuan's rates with that
 * province selected.
 */
using System.Windows.Controls;

namespace costassistant.dataManagement.feeStandard
{
    /// <summary>
    /// 四川的造价咨询收费计算器（ZaojiazixunControl，先选中四川）
    /// </summary>
    public class ZaojiazixunForSichuanControl : UserControl
    {
        public ZaojiazixunForSichuanControl()
        {
            Content = new ZaojiazixunControl("四川");
        }
    }
}
