/*
 * Shows the fee-standard page: each edit of the billing amount becomes an interpolated design-fee
 * base price from GongchengshejiZhixianneicha, and the back button returns the main window to the
 * data-management page.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace costassistant.dataManagement.feeStandard
{
    /// <summary>
    /// 收费标准：造价咨询、招标代理、各省造价的页面和工程设计收费基价
    /// </summary>
    public partial class ShoufeibiaozhunControl : UserControl
    {
        public ShoufeibiaozhunControl()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            {
            }
        }

        //返回至资料管理
        private void back_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MainWindow.instance.mainField.Children.Clear();
            MainWindow.instance.mainField.Children.Add(new ZiliaoguanliControl());
        }

        //计费额改变：求内插的收费基价
        private void jifeie_TextChanged(object sender, TextChangedEventArgs e)
        {
            double value;
            // double.TryParse also accepts negatives, exponents and group separators, which the
            // regex in ZaojiazixunControl rejects; any text it cannot parse clears the price.
            if (double.TryParse(jifeie.Text, out value))
                jijia.Content = new GongchengshejiZhixianneicha().getJijia(value);
            else
                jijia.Content = null;
        }
    }
}
