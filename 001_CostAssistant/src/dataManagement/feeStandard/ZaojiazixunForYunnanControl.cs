/*
 * Wraps a ZaojiazixunControl built for 云南, so the calculator opens on Yunnan's rates with that
 * province selected.
 */
using System.Windows.Controls;

namespace costassistant.dataManagement.feeStandard
{
    /// <summary>
    /// 云南的造价咨询收费计算器（ZaojiazixunControl，先选中云南）
    /// </summary>
    public class ZaojiazixunForYunnanControl : UserControl
    {
        public ZaojiazixunForYunnanControl()
        {
            Content = new ZaojiazixunControl("云南");
        }
    }
}
