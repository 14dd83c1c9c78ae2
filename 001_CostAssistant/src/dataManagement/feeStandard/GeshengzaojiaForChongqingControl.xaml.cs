using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CostAssistant.Util;
using System.Data.SQLite;
using costassistant.Util;
using System.Windows.Threading;
using Microsoft.Win32;
using CostAssistant;


namespace costassistant.dataManagement.feeStandard
{
    /// <summary>
    /// GeshengzaojiaForChongqingControl.xaml 的交互逻辑
    /// </summary>
    public partial class GeshengzaojiaForChongqingControl : UserControl
    {
        public GeshengzaojiaForChongqingControl()
        {
            try
            {
                InitializeComponent();
                province.SelectedIndex = 3;
            }
            catch (Exception e)
            {

            }
        }



        #region 省下拉列表框值变化事件


        private void province_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                StackPanel geshengzaojiawenjian = (StackPanel)this.FindName("geshengzaojiawenjian");
                ComboBox comboBox = (ComboBox)sender;
                ComboBoxItem selectedItem = (ComboBoxItem)comboBox.SelectedItem;
                string selectedContent = selectedItem.Content.ToString().Trim();
                if (selectedContent.Equals("云南"))
                {
                    geshengzaojiawenjian.Children.Clear();
                    geshengzaojiawenjian.Children.Add(new GeshengzaojiaForYunnanControl());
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
            catch (Exception ex)
            {

            }
        }
        #endregion 








    }
}
