/*
 * Calculates one province's cost-consulting fee. The constructor fixes the province and loads the
 * nine consulting types. Choosing a type records its index, and every type or amount change reruns
 * jisuan, which clears the outputs and refills them from ZaojiazixunShoufei using that province's
 * rate row. Picking another province puts a new calculator for it, or the Chongqing one, into
 * zaojiazixunContent.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace costassistant.dataManagement.feeStandard
{
    /// <summary>
    /// 云南、贵州、四川的造价咨询收费计算：咨询类型、区间和报告同 ZaojiazixunForChongqingControl，
    /// 费率取自 ZaojiazixunShoufei 中本省的费率表
    /// </summary>
    public partial class ZaojiazixunControl : UserControl
    {
        //本控件的省份
        private string shengfen;
        //所选咨询类型在 ZaojiazixunShoufei.Leixing 中的序号，-1 为未选
        private int leixingIndex = -1;

        public ZaojiazixunControl(string shengfen)
        {
            try
            {
                InitializeComponent();
                // shengfen must be set before the province loop below: the selection fires
                // province_SelectionChanged, which compares against it, and a null there would
                // nest a second calculator for the same province.
                this.shengfen = shengfen;
                leixing.ItemsSource = ZaojiazixunShoufei.Leixing;
                // 先选中本省：province_SelectionChanged 遇到本省不切换，所以各省控件不会无休止地互相创建
                foreach (ComboBoxItem item in province.Items)
                    if (item.Content.Equals(shengfen))
                        province.SelectedItem = item;
            }
            catch (Exception)
            {
            }
        }

        //选择咨询类型
        private void leixing_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Array.IndexOf maps the selected string back to its row in Leixing and Jishu. An
                // item that is not found gives -1, so Jishu[-1] throws and the catch skips jisuan;
                // jisuan then also ignores later input until a valid type is chosen.
                leixingIndex = Array.IndexOf(ZaojiazixunShoufei.Leixing, leixing.SelectedItem);
                zixunleixing_select.Content = "当前选择：" + leixing.SelectedItem;
                shoufeijishu_label.Content = ZaojiazixunShoufei.Jishu[leixingIndex] + "（万元）：";
                jisuan();
            }
            catch (Exception)
            {
            }
        }

        //工程造价或折扣改变
        private void shuru_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                jisuan();
            }
            catch (Exception)
            {
            }
        }

        //计算标准收费、折扣后收费和计算报告；输入不是数字时清空
        private void jisuan()
        {
            biaozhunshoufei_label.Content = null;
            zhekoushoufei_label.Content = null;
            baogao.Text = "";
            // Accepts 0, 12, 12.5 or 0.25 and rejects 012, 1., .5, a sign or an exponent, so
            // double.Parse below only sees plain non-negative numbers.
            string pattern = "^(0|([1-9][0-9]*(\\.[0-9]+)?)|(0\\.[0-9]+))$";
            if (leixingIndex < 0 || !Regex.IsMatch(gongchengzaojia.Text, pattern))
                return;
            // shengfen must be a key of Shengfen; any other value throws here, and the caller's
            // catch leaves the just-cleared outputs empty.
            double[] feilv = ZaojiazixunShoufei.Shengfen[shengfen].Feilv[leixingIndex];
            double value = double.Parse(gongchengzaojia.Text);
            double biaozhunshoufei = ZaojiazixunShoufei.Shoufei(feilv, value);
            // The discount below is applied to this value: a standard fee of 2.2 with discount 85
            // gives 2.2 × 85 / 100 = 1.87. If zhekou does not match the pattern, only the
            // discounted label stays empty and the report is still built.
            biaozhunshoufei_label.Content = biaozhunshoufei;
            //折扣为百分数（0-100）
            if (Regex.IsMatch(zhekou.Text, pattern))
                zhekoushoufei_label.Content = Math.Round(biaozhunshoufei * double.Parse(zhekou.Text) / 100, 6);
            // The entered amount text, not the Jishu label, is passed as the report's base line.
            baogao.Text = ZaojiazixunShoufei.Baogao(ZaojiazixunShoufei.Leixing[leixingIndex], gongchengzaojia.Text, feilv, value);
        }

        //复制
        private void copy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Clipboard.SetText(baogao.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("复制失败！");
                return;
            }
            MessageBox.Show("复制成功，可粘贴到WORD文档中进行编辑，形成计算报告！");
        }

        //查看收费依据：贵州有收费依据窗口，云南、四川以提示框显示
        private void yiju_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (shengfen.Equals("贵州"))
                    new GuizhouShoufeiWindow() { Owner = MainWindow.instance }.ShowDialog();
                else
                    MessageBox.Show(ZaojiazixunShoufei.YijuText[shengfen], "收费依据");
            }
            catch (Exception)
            {
            }
        }

        //省份改变：换成所选省份的计算器
        private void province_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                string select = ((ComboBoxItem)province.SelectedItem).Content.ToString();
                // The selection made in the constructor lands here and returns without creating
                // anything.
                if (select.Equals(shengfen))
                    return;
                // 重庆 has its own control; any other province gets a new instance of this class
                // built for that province.
                UserControl other = select.Equals("重庆") ? new ZaojiazixunForChongqingControl() : (UserControl)new ZaojiazixunControl(select);
                zaojiazixunContent.Children.Clear();
                zaojiazixunContent.Children.Add(other);
            }
            catch (Exception)
            {
            }
        }
    }
}
