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
                // Index 2 is 云南, which fires the handler but matches no branch there, so this
                // control stays as shown.
                province.SelectedIndex = 2;
            }
            catch (Exception)
            { }
        }

        private void province_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // This panel also holds the province combo. Switching province clears the combo
                // along with everything else and replaces the whole view with that province's
                // control.
                StackPanel page_1 = this.FindName("geshengzaojiawenjian") as StackPanel;
                ComboBox keyword_input = sender as ComboBox;
                ComboBoxItem currentUnitType = (ComboBoxItem)keyword_input.SelectedItem;
                // Trimmed so that surrounding spaces in item content do not prevent a match.
                string currentUnit = currentUnitType.Content.ToString().Trim();
                if (currentUnit.Equals("重庆"))
                {
                    page_1.Children.Clear();
                    page_1.Children.Add(new GeshengzaojiaForChongqingControl());
                }
                if (currentUnit.Equals("贵州"))
                {
                    page_1.Children.Clear();
                    page_1.Children.Add(new GeshengzaojiaForGuizhouControl());
                }
                if (currentUnit.Equals("四川"))
                {
                    page_1.Children.Clear();
                    page_1.Children.Add(new GeshengzaojiaForSichuanControl());
                }
            }
            catch (Exception)
            {}
        }
    }
}
