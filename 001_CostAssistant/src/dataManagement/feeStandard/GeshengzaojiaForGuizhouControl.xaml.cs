/*
 * Shows the Guizhou fee files with a province picker. Choosing Chongqing, Sichuan or Yunnan
 * replaces the content of geshengzaojiawenjian with that province's control, and any other choice
 * leaves the view as it is.
 */
using System;
using System.Windows.Controls;

namespace costassistant.dataManagement.feeStandard
{
    /// <summary>
    /// GeshengzaojiaForGuizhouControl.xaml 的交互逻辑
    /// </summary>
    public partial class GeshengzaojiaForGuizhouControl : UserControl
    {
        public GeshengzaojiaForGuizhouControl()
        {
            try
            {
                InitializeComponent();
                // 3 为贵州：先选中本省，下面的切换遇到贵州不做任何事
                province.SelectedIndex = 3;
            }
            catch (Exception)
            { }
        }

        //省份改变：整个视图换成所选省份的控件
        private void province_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // SelectedItem must be a ComboBoxItem, and its Content text is trimmed before the
                // comparison.
                string select = ((ComboBoxItem)province.SelectedItem).Content.ToString().Trim();
                UserControl other = select.Equals("重庆") ? new GeshengzaojiaForChongqingControl()
                    : select.Equals("四川") ? new GeshengzaojiaForSichuanControl()
                    : select.Equals("云南") ? (UserControl)new GeshengzaojiaForYunnanControl() : null;
                if (other != null)
                {
                    // Clearing first leaves only the chosen province's control in the panel.
                    geshengzaojiawenjian.Children.Clear();
                    geshengzaojiawenjian.Children.Add(other);
                }
            }
            catch (Exception)
            { }
        }
    }
}
