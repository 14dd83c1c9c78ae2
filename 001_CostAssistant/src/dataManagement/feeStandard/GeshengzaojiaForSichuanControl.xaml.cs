/*
 * Shows one of three province-specific fee-standard controls inside the geshengzaojiawenjian
 * panel, chosen by the text of the item picked in the province combo box.
 */
#pragma warning disable 66191
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace costassistant.dataManagement.feeStandard
{
    /// <summary>
    /// GeshengzaojiaForSichuanControl.xaml 的交互逻辑
    /// </summary>
    public partial class GeshengzaojiaForSichuanControl : UserControl
    {
        public GeshengzaojiaForSichuanControl()
        {
            try
            {
                InitializeComponent();
                // Selecting index 0 raises SelectionChanged, so the first listed province's
                // control is loaded before the user picks anything; any exception during
                // construction is swallowed.
                province.SelectedIndex = 0;
            }
            catch (Exception err)
            {
            }
        }

        private void province_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                StackPanel geshengzaojiawenjian = (StackPanel)this.FindName("geshengzaojiawenjian");
                ComboBox cb = (ComboBox)sender;
                // The cast needs the items to be ComboBoxItem objects declared in XAML; other item
                // types throw and the catch ignores the change.
                ComboBoxItem cbi = (ComboBoxItem)cb.SelectedItem;
                // Text other than the three names below matches no branch and leaves the panel
                // showing its previous control.
                String pro = cbi.Content.ToString().Trim();
                if (pro.Equals("云南"))
                {
                    // Clearing first keeps exactly one child, so each switch builds a fresh
                    // control and drops the old one's state.
                    geshengzaojiawenjian.Children.Clear();
                    geshengzaojiawenjian.Children.Add(new GeshengzaojiaForYunnanControl());
                }
                if (pro.Equals("贵州"))
                {
                    geshengzaojiawenjian.Children.Clear();
                    geshengzaojiawenjian.Children.Add(new GeshengzaojiaForGuizhouControl());
                }
                if (pro.Equals("重庆"))
                {
                    geshengzaojiawenjian.Children.Clear();
                    geshengzaojiawenjian.Children.Add(new GeshengzaojiaForChongqingControl());
                }
            }
            catch (Exception err)
            {
            }
        }
    }
}
