/*
 * Shows a province picker and swaps in the fee-standard panel for the chosen province. The
 * constructor preselects index 2. The selection handler then clears the StackPanel named
 * geshengzaojiawenjian and adds a new control for 重庆, 贵州 or 四川. Each selection builds a fresh
 * panel, so anything entered in the one it replaces is discarded.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace costassistant.dataManagement.feeStandard
{
    /// <summary>
    /// GeshengzaojiaForYunnanControl.xaml 的交互逻辑
    /// </summary>
    public partial class GeshengzaojiaForYunnanControl : UserControl
    {
        public GeshengzaojiaForYunnanControl()
        {
            try
            {
                InitializeComponent();
                province.SelectedIndex = 2;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Matching is on the item's trimmed text, so any text other than the three names leaves
        /// the current panel in place. A null selection or a missing panel throws inside the try,
        /// and that exception is discarded without notice.
        /// </summary>
        private void province_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                StackPanel geshengzaojiawenjian = this.FindName("geshengzaojiawenjian") as StackPanel;
                ComboBox comboBox = sender as ComboBox;
                ComboBoxItem selectedItem = (ComboBoxItem)comboBox.SelectedItem;
                string selectedContent = selectedItem.Content.ToString().Trim();
                if (selectedContent.Equals("重庆"))
                {
                    geshengzaojiawenjian.Children.Clear();
                    geshengzaojiawenjian.Children.Add(new GeshengzaojiaForChongqingControl());
                }
                if (selectedContent.Equals("贵州"))
                {
                    geshengzaojiawenjian.Children.Clear();
                    geshengzaojiawenjian.Children.Add(new GeshengzaojiaForGuizhouControl());
                }
                if (selectedContent.Equals("四川"))
                {
                    geshengzaojiawenjian.Children.Clear();
                    geshengzaojiawenjian.Children.Add(new GeshengzaojiaForSichuanControl());
                }
            }
            catch (Exception)
            {}
        }
    }
}
