/*
 * Computes a tiered construction-cost consulting fee and shows how it was reached. Picking a
 * consulting type in the tree (setRatio) loads five marginal rates and a type name into fields.
 * Typing an amount in 万元 runs caculatBiaozhunshoufei, which picks the band, sums each band's
 * share, writes the standard fee label and then calls caculateZhekou to apply the percentage
 * discount. The same method rebuilds a step-by-step report whose rows, height and total depend on
 * the range field it has just set, and copy_MouseUp joins the visible report rows into clipboard
 * text. Choosing certain provinces swaps a different control into the content panel.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace costassistant.dataManagement.feeStandard
{
    /// <summary>
    /// ZaojiazixunForChongqingControl.xaml 的交互逻辑
    /// </summary>
    public partial class ZaojiazixunForChongqingControl : UserControl
    {
        //第一区间段（0-500）的费率
        double ratio1 = 0;
        //第二区间段（500-1000）的费率
        double ratio2 = 0;
        //第三区间段（1000-5000）的费率
        double ratio3 = 0;
        //第四区间段（5000-10000）的费率
        double ratio4 = 0;
        //第五区间段（>10000）的费率
        double ratio5 = 0;
        //咨询类型
        private string zixunleixing = null;
        //所计算的区间段，1表示第一段，2表示第二段...
        private int range = 0;

        /// <summary>
        /// Builds the visual tree, then preselects the item at index 3 of the province box.
        /// province_SelectionChanged swaps content only for three province names, so any other item
        /// leaves this control in place. Any exception during setup is swallowed rather than passed
        /// to the caller.
        /// </summary>
        public ZaojiazixunForChongqingControl()
        {
            try
            {
                InitializeComponent();
                province.SelectedIndex = 3;
            }
            catch (Exception e)
            { }
        }

        //工程造价改变
        private void gongchengzaojia_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Every edit reprices the fee. Partial or invalid input such as "12." is handled
                // inside the calculation, which clears the labels instead of throwing.
                caculatBiaozhunshoufei();
            }
            catch (Exception e2)
            {
            }
        }
        //计算标准收费
        private void caculatBiaozhunshoufei()
        {
            // Rates are marginal: each band of the amount is multiplied by its own rate and the
            // products are added. For example, type 1.2 with 6000 gives 500×0.0035 + 500×0.0030 +
            // 4000×0.0025 + 1000×0.0015 = 1.75 + 1.5 + 10 + 1.5 = 14.75.
            try
            {
                //没有工程类型，则直接退出
                if (ratio1 == 0)
                {
                    // ratio1 stays 0 until setRatio matches a type, because every type it sets has
                    // a nonzero first rate. Until then no label is touched.
                    return;
                }
                double value = 0; //工程造价
                double result = 0;//标准收费
                // Accepts 0, a whole number without leading zeros, or either one with a fraction,
                // such as "0", "800", "0.5" or "12.25". It rejects "", "-3", "012", "5." and ".5",
                // which all go to the clearing branch.
                string pattern = "^(0|([1-9][0-9]*(\\.[0-9]+)?)|(0\\.[0-9]+))$";
                if (Regex.IsMatch(gongchengzaojia.Text, pattern))
                {
                    // Band edges are inclusive at the top, so exactly 500 falls in band 1 and
                    // exactly 1000 in band 2. The formulas agree at each edge (500 gives
                    // 500×ratio1 either way), so the fee does not jump there.
                    value = double.Parse(gongchengzaojia.Text);
                    //range1收费
                    if (value <= 500)
                    {
                        range = 1;
                        result = between0and500(value);
                        // Band 1 stores a string while the other bands store the double.
                        // caculateZhekou reads Content through ToString, so both forms parse the
                        // same way.
                        biaozhunshoufei_label.Content = result.ToString();
                    }
                    //range2收费
                    else if (value > 500 && value <= 1000)
                    {
                        range = 2;
                        result = between500and1000(value);
                        biaozhunshoufei_label.Content = result;
                    }
                    //range3收费
                    else if (value > 1000 && value <= 5000)
                    {
                        range = 3;
                        result = between1000and5000(value);
                        biaozhunshoufei_label.Content = result;
                    }
                    //range4收费
                    else if (value > 5000 && value <= 10000)
                    {
                        range = 4;
                        result = between5000and10000(value);
                        biaozhunshoufei_label.Content = result;
                    }
                    //range5收费
                    else if (value > 10000)
                    {
                        range = 5;
                        result = above10000(value);
                        biaozhunshoufei_label.Content = result;
                    }
                    //计算折扣后收费
                    caculateZhekou();

                }
                else
                {
                    //所有标签都置空
                    biaozhunshoufei_label.Content = null;
                    // range keeps its last value here; only the label texts and row visibility are
                    // reset, and the titles lose the type and base appended to them.
                    zhekoushoufei_label.Content = null;
                    //隐藏计算报告项目
                    baogaoBorder.Height = 180;
                    //调整格式，
                    title3.Content = "计算类型为：";
                    title4.Content = "计算基数为：";
                    range1.Visibility = Visibility.Collapsed;
                    range2.Visibility = Visibility.Collapsed;
                    range3.Visibility = Visibility.Collapsed;
                    range4.Visibility = Visibility.Collapsed;
                    range5.Visibility = Visibility.Collapsed;
                    range6.Visibility = Visibility.Collapsed;
                    //分割线隐藏
                    xian.Visibility = Visibility.Collapsed;
                    leiji.Visibility = Visibility.Collapsed;
                    return;
                }

                //隐藏计算报告项目
                baogaoBorder.Height = 180;
                //标签都隐藏
                range1.Visibility = Visibility.Collapsed;
                range2.Visibility = Visibility.Collapsed;
                range3.Visibility = Visibility.Collapsed;
                range4.Visibility = Visibility.Collapsed;
                range5.Visibility = Visibility.Collapsed;
                range6.Visibility = Visibility.Collapsed;

                //调整格式，
                title3.Content = "计算类型为：" + zixunleixing;
                // Shows the amount exactly as typed rather than the parsed value.
                title4.Content = "计算基数为：" + gongchengzaojia.Text;
                if (range == 1)
                {
                    // The report grows by 35 for each shown row: the band rows plus two more for
                    // the divider and the total. For example, band 3 gives 180 + 35 × 5 = 355.
                    baogaoBorder.Height = 180 + 35 * (range + 2);
                    range1.Visibility = Visibility.Visible;
                    //分割线显示
                    xian.Visibility = Visibility.Visible;
                    leiji.Visibility = Visibility.Visible;
                    // Band 1 covers the whole amount, so its single row equals the total.
                    range1.Content = "0----" + value + ":    " + value + " × " + ratio1 + " = " + result;
                    leiji.Content = "各项结果累计为：" + result + "（万元）";
                }
                else if (range == 2)
                {
                    baogaoBorder.Height = 180 + 35 * (range + 2);
                    range1.Visibility = Visibility.Visible;
                    range2.Visibility = Visibility.Visible;
                    //分割线显示
                    xian.Visibility = Visibility.Visible;
                    leiji.Visibility = Visibility.Visible;
                    // Lower bands always appear at their full widths (500, 500, 4000, 5000) and
                    // only the top band uses the remainder. These per-row products are printed
                    // without the 6-place rounding applied to result.
                    range1.Content = "0----500:    500 × " + ratio1 + " = " + 500 * ratio1;
                    range2.Content = "500----" + value + ":    " + (value - 500) + " × " + ratio2 + " = " + (value - 500) * ratio2;
                    leiji.Content = "各项结果累计为：" + result + "（万元）";
                }
                else if (range == 3)
                {
                    baogaoBorder.Height = 180 + 35 * (range + 2);
                    range1.Visibility = Visibility.Visible;
                    range2.Visibility = Visibility.Visible;
                    range3.Visibility = Visibility.Visible;
                    //分割线显示
                    xian.Visibility = Visibility.Visible;
                    leiji.Visibility = Visibility.Visible;
                    range1.Content = "0----500:    500 × " + ratio1 + " = " + 500 * ratio1;
                    range2.Content = "500----1000:    500 × " + ratio2 + " = " + 500 * ratio2;
                    // value − 1000 is the part above 1000. For example, type 1.1 with 3000 gives
                    // rows of 0.85, 0.75 and 2000 × 0.0012 = 2.4, for a total of 4.
                    range3.Content = "1000----" + value + ":    " + (value - 1000) + " × " + ratio3 + " = " + (value - 1000) * ratio3;
                    leiji.Content = "各项结果累计为：" + result + "（万元）";
                }
                else if (range == 4)
                {
                    baogaoBorder.Height = 180 + 35 * (range + 2);
                    range1.Visibility = Visibility.Visible;
                    range2.Visibility = Visibility.Visible;
                    range3.Visibility = Visibility.Visible;
                    range4.Visibility = Visibility.Visible;
                    //分割线显示
                    xian.Visibility = Visibility.Visible;
                    leiji.Visibility = Visibility.Visible;
                    range1.Content = "0----500:    500 × " + ratio1 + " = " + 500 * ratio1;
                    range2.Content = "500----1000:    500 × " + ratio2 + " = " + 500 * ratio2;
                    range3.Content = "1000----5000:    4000 × " + ratio3 + " = " + 4000 * ratio3;
                    range4.Content = "5000----" + value + ":    " + (value - 5000) + " × " + ratio4 + " = " + (value - 5000) * ratio4;
                    leiji.Content = "各项结果累计为：" + result + "（万元）";
                }
                else if (range == 5)
                {
                    baogaoBorder.Height = 180 + 35 * (range + 2);
                    range1.Visibility = Visibility.Visible;
                    range2.Visibility = Visibility.Visible;
                    range3.Visibility = Visibility.Visible;
                    range4.Visibility = Visibility.Visible;
                    range5.Visibility = Visibility.Visible;
                    //分割线显示
                    xian.Visibility = Visibility.Visible;
                    leiji.Visibility = Visibility.Visible;

                    range1.Content = "0----500:    500 × " + ratio1 + " = " + 500 * ratio1;
                    range2.Content = "500----1000:    500 × " + ratio2 + " = " + 500 * ratio2;
                    range3.Content = "1000----5000:    4000 × " + ratio3 + " = " + 4000 * ratio3;
                    range4.Content = "5000----10000:    5000 × " + ratio4 + " = " + 5000 * ratio4;
                    // Band 5 has no upper bound, so this row takes everything above 10000 at
                    // ratio5.
                    range5.Content = "10000----" + value + ":    " + (value - 10000) + " × " + ratio5 + " = " + (value - 10000) * ratio5;
                    leiji.Content = "各项结果累计为：" + result + "（万元）";
                }
            }
            catch (Exception e)
            { }
        }

        //收费标准的折扣（0-100）改变
        private void zhekou_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Only the discount has changed here. The standard fee is read back from its
                // label, not recomputed.
                caculateZhekou();
            }
            catch (Exception e2)
            {
            }
        }
        //计算折扣后收费
        private void caculateZhekou()
        {
            try
            {
                // The fee comes from the label text. If Content is null, for example after the
                // clearing branch, ToString throws and the catch below clears the discounted
                // label.
                double biaozhunshoufei = double.Parse(biaozhunshoufei_label.Content.ToString());
                // A zero standard fee clears the discounted label and returns at once.
                if (biaozhunshoufei == 0)
                {
                    zhekoushoufei_label.Content = null;
                    return;
                }
                // A blank discount shows nothing rather than being treated as 0.
                if (string.IsNullOrWhiteSpace(zhekou.Text))
                {
                    zhekoushoufei_label.Content = null;
                    return;
                }
                double result;//折后收费
                double zhekou_rate;//折扣比率（0-100）
                string pattern = "^(0|([1-9][0-9]*(\\.[0-9]+)?)|(0\\.[0-9]+))$";
                if (Regex.IsMatch(zhekou.Text, pattern))
                {
                    // The discount is entered as a percentage, 0–100. For example, 80 gives 0.8,
                    // and a standard fee of 1.84 becomes 1.472. Input that fails the pattern
                    // clears the result.
                    zhekou_rate = double.Parse(zhekou.Text) / 100;
                    result = Math.Round(biaozhunshoufei * zhekou_rate, 6);
                    zhekoushoufei_label.Content = result;
                }
                else
                {
                    zhekoushoufei_label.Content = null;
                }
            }
            catch (Exception e)
            {
                // Any parse failure, including a label that holds non-numeric text, leaves the
                // discounted label empty.
                zhekoushoufei_label.Content = null;
            }
        }

        //工程造价在0-500依据区间的计算
        private double between0and500(double value)
        {   
            // Each band helper returns the cumulative fee from 0 up to value, rounded to 6
            // decimals. The fixed terms are full lower bands: 500×ratio1 for band 1, 500×ratio2
            // for band 2, 4000×ratio3 for band 3 and 5000×ratio4 for band 4.
            double result = 0;            
            try
            {
                result = value * ratio1;
                return Math.Round(result, 6);
            }
            catch (Exception e)
            { }
            return Math.Round(result, 6);
        }
        //工程造价在500-1000依据区间的计算
        private double between500and1000(double value)
        {          
            double result = 0;
            try
            {
                // value − 500 is the part inside band 2. For example, type 1.1 with 800 gives 0.85
                // + 300 × 0.0015 = 1.3.
                result = 500 * ratio1 + (value - 500) * ratio2;
                return Math.Round(result, 6);
            }
            catch (Exception e)
            { }
            return Math.Round(result, 6);
        }
        //工程造价在1000-5000依据区间的计算
        private double between1000and5000(double value)
        {   
            double result = 0;      
            try
            {
                // For example, type 2.2 with 2000 gives 500×0.0065 + 500×0.0055 + 1000×0.004 =
                // 3.25 + 2.75 + 4 = 10.
                result = 500 * ratio1 + 500 * ratio2 + (value - 1000) * ratio3;
                return Math.Round(result, 6);
            }
            catch (Exception e)
            { }
            return Math.Round(result, 6);
        }
        //工程造价在5000-10000依据区间的计算
        private double between5000and10000(double value)
        {            
            double result = 0;
            try
            {
                // This equals between1000and5000(5000) plus the share above 5000, so neighbouring
                // helpers meet at 5000.
                result = 500 * ratio1 + 500 * ratio2 + 4000 * ratio3 + (value - 5000) * ratio4; 
                return Math.Round(result, 6);
            }
            catch (Exception e)
            { }
            return Math.Round(result, 6);
        }
        //工程造价在>10000依据区间的计算
        private double above10000(double value)
        {            
            double result = 0;
            try
            {
                // For example, type 4 with 12000 gives 0.9 + 0.75 + 4.8 + 5.0 + 2000 × 0.0008 =
                // 1.6, for a total of 13.05.
                result = 500 * ratio1 + 500 * ratio2 + 4000 * ratio3 + 5000 * ratio4 + (value - 10000) * ratio5;
                return Math.Round(result, 6);
            }
            catch (Exception e)
            { }
            return Math.Round(result, 6);
        }

        //依据所选咨询类型配置各区间段的费率
        private void setRatio(object sender, RoutedEventArgs e)
        {
            try
            {
                // The handler must be attached to TreeViewItem elements. Any other sender fails
                // the cast, and the catch ignores the click.
                TreeViewItem currentItem = (TreeViewItem)sender;
                //获取选择菜单标签
                string text = currentItem.Header.ToString();
                // In every type the rate falls as the band rises, and types 1.2 and 2.1 share the
                // same five rates.
                if (text.Equals("1.1 建筑、市政、园林"))
                {
                    ratio1 = 0.0017;
                    ratio2 = 0.0015;
                    ratio3 = 0.0012;
                    ratio4 = 0.0009;
                    ratio5 = 0.0008;
                    zixunleixing_select.Content = "当前选择：1.1 建筑、市政、园林";
                    // shoufeijishu_label names what the amount field means for this type, and
                    // zixunleixing supplies the type shown in the report title.
                    shoufeijishu_label.Content = "概算工程造价（万元）：";
                    zixunleixing = "1.1 建筑、市政、园林";
                }
                else if (text.Equals("1.2 安装、装饰、维修"))
                {
                    ratio1 = 0.0035;
                    ratio2 = 0.0030;
                    ratio3 = 0.0025;
                    ratio4 = 0.0015;
                    ratio5 = 0.0012;
                    zixunleixing_select.Content = "当前选择：1.2 安装、装饰、维修";
                    shoufeijishu_label.Content = "概算工程造价（万元）：";
                    zixunleixing = "1.2 安装、装饰、维修";
                }
                else if (text.Equals("2.1 建筑、市政、园林"))
                {
                    ratio1 = 0.0035;
                    ratio2 = 0.0030;
                    ratio3 = 0.0025;
                    ratio4 = 0.0015;
                    ratio5 = 0.0012;
                    zixunleixing_select.Content = "当前选择：2.1 建筑、市政、园林";
                    shoufeijishu_label.Content = "编制（审核）工程造价（万元）：";
                    zixunleixing = "2.1 建筑、市政、园林";
                }
                else if (text.Equals("2.2 安装、装饰、维修"))
                {
                    ratio1 = 0.0065;
                    ratio2 = 0.0055;
                    ratio3 = 0.004;
                    ratio4 = 0.003;
                    ratio5 = 0.002;
                    zixunleixing_select.Content = "当前选择：2.2 安装、装饰、维修";
                    shoufeijishu_label.Content = "编制（审核）工程造价（万元）：";
                    zixunleixing = "2.2 安装、装饰、维修";
                }
                else if (text.Equals("3.1.1 建筑、市政、园林"))
                {
                    ratio1 = 0.0040;
                    ratio2 = 0.0035;
                    ratio3 = 0.0030;
                    ratio4 = 0.0020;
                    ratio5 = 0.0015;
                    zixunleixing_select.Content = "当前选择：3.1.1 建筑、市政、园林";
                    shoufeijishu_label.Content = "送审工程造价（万元）：";
                    zixunleixing = "3.1.1 建筑、市政、园林";
                }
                else if (text.Equals("3.1.2 安装、装饰、维修"))
                {
                    ratio1 = 0.0070;
                    ratio2 = 0.0060;
                    ratio3 = 0.0045;
                    ratio4 = 0.0035;
                    ratio5 = 0.0025;
                    zixunleixing_select.Content = "当前选择：3.1.2 安装、装饰、维修";
                    shoufeijishu_label.Content = "送审工程造价（万元）：";
                    zixunleixing = "3.1.2 安装、装饰、维修";
                }
                else if (text.Equals("3.2 审减效益费"))
                {
                    ratio1 = 0.0016;
                    ratio2 = 0.0014;
                    ratio3 = 0.0013;
                    ratio4 = 0.0011;
                    ratio5 = 0.0009;
                    zixunleixing_select.Content = "当前选择：3.2 审减效益费";
                    shoufeijishu_label.Content = "审减额（万元）：";
                    zixunleixing = "3.2 审减效益费";
                }
                else if (text.Equals("4.工程造价纠纷鉴定"))
                {
                    ratio1 = 0.0018;
                    ratio2 = 0.0015;
                    ratio3 = 0.0012;
                    ratio4 = 0.0010;
                    ratio5 = 0.0008;
                    zixunleixing_select.Content = "当前选择：4.工程造价纠纷鉴定";
                    shoufeijishu_label.Content = "鉴定工程造价（万元）：";
                    zixunleixing = "4.工程造价纠纷鉴定";
                }
                else if (text.Equals("5.施工阶段工程造价全过程控制"))
                {
                    ratio1 = 0.0015;
                    ratio2 = 0.0013;
                    ratio3 = 0.0011;
                    ratio4 = 0.0010;
                    ratio5 = 0.0008;
                    zixunleixing_select.Content = "当前选择：5.施工阶段工程造价全过程控制";
                    shoufeijishu_label.Content = "送审工程造价（万元）：";
                    zixunleixing = "5.施工阶段工程造价全过程控制";
                }
                // Recalculates with the new rates so that an amount already entered is repriced at
                // once. With an invalid amount this only resets the report.
                caculatBiaozhunshoufei();
            }
            catch (Exception e2)
            {
            }

        }

        //复制
        private void copy_MouseUp(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Builds the report line by line: the five title labels always, then only the rows
                // that are visible and not blank, then the divider and the total, each followed by
                // a newline.
                string baogao = title1.Content + System.Environment.NewLine
                + title2.Content + System.Environment.NewLine
                + title3.Content + System.Environment.NewLine
                + title4.Content + System.Environment.NewLine
                + title5.Content + System.Environment.NewLine;

                // Every range label starts with Content "" in the XAML, so ToString does not meet
                // a null here. A label that is collapsed but still holds text from an earlier
                // calculation is left out.
                if (range1.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(range1.Content.ToString()))
                    baogao = baogao + range1.Content + System.Environment.NewLine;
                if (range2.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(range2.Content.ToString()))
                    baogao = baogao + range2.Content + System.Environment.NewLine;
                if (range3.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(range3.Content.ToString()))
                    baogao = baogao + range3.Content + System.Environment.NewLine;
                if (range4.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(range4.Content.ToString()))
                    baogao = baogao + range4.Content + System.Environment.NewLine;
                if (range5.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(range5.Content.ToString()))
                    baogao = baogao + range5.Content + System.Environment.NewLine;
                if (range6.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(range6.Content.ToString()))
                    baogao = baogao + range6.Content + System.Environment.NewLine;
                if (range7.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(range7.Content.ToString()))
                    baogao = baogao + range7.Content + System.Environment.NewLine;

                if (xian.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(xian.Content.ToString()))
                    baogao = baogao + xian.Content + System.Environment.NewLine;

                if (leiji.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(leiji.Content.ToString()))
                    baogao = baogao + leiji.Content + System.Environment.NewLine;

                // Replaces the clipboard text. An exception anywhere above shows the failure
                // message and returns, so the success message appears only after the clipboard is
                // set.
                Clipboard.SetText(baogao);

            }
            catch (Exception e2)
            {

                MessageBox.Show("复制失败！");
                return;

            }
            MessageBox.Show("复制成功，可粘贴到WORD文档中进行编辑，形成计算报告！");
        }

        //鼠标放在上面
        private void copy_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {

                // Sender must be a Label. The background switches to a highlighted image while the
                // pointer is over it, and copy_MouseLeave puts the normal image back.
                Label label = (Label)sender;
                ImageBrush imageBrush_bj = new ImageBrush();
                imageBrush_bj.ImageSource = new BitmapImage(new Uri("img\\btbg_xuanzhong.png", UriKind.Relative));
                label.Background = imageBrush_bj;

            }
            catch (Exception e2)
            {

            }
        }
        //鼠标离开
        private void copy_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {

                Label label = (Label)sender;
                ImageBrush imageBrush_bj = new ImageBrush();
                imageBrush_bj.ImageSource = new BitmapImage(new Uri("img\\btbg.png", UriKind.Relative));
                label.Background = imageBrush_bj;

            }
            catch (Exception e2)
            {

            }
        }

        //点击查看收费依据
        private void yiju_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {

                // Opens the fee-basis window modally, owned by MainWindow.instance so it stays
                // above the main window. ShowDialog blocks until that window closes.
                ChongqingShoufeiWindow chongqingShoufeiWindow = new ChongqingShoufeiWindow()
                {
                    Owner = MainWindow.instance
                };
                chongqingShoufeiWindow.ShowDialog();
            }
            catch (Exception e2)
            {

            }
        }
        //鼠标放在上面
        private void yiju_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {

                // Underlines the text on hover to show it can be clicked. yiju_MouseLeave sets
                // TextDecorations to null to remove the underline.
                yiju.TextDecorations = System.Windows.TextDecorations.Underline;

            }
            catch (Exception e2)
            {
            }
        }
        //鼠标离开
        private void yiju_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {

                yiju.TextDecorations = null;

            }
            catch (Exception e2)
            {
            }
        }

        //省份改变
        private void province_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {

                // Looks up zaojiazixunContent by name in this control's name scope. If it is not
                // found, the null makes Children throw and the catch ignores the change.
                StackPanel zaojiazixunContent = (StackPanel)this.FindName("zaojiazixunContent");
                ComboBox comboBox = (ComboBox)sender;
                ComboBoxItem comboBoxItem = (ComboBoxItem)comboBox.SelectedItem;
                // Only 云南, 贵州 and 四川 replace the panel's children with that province's control;
                // any other selection leaves the panel unchanged. Clearing first means the panel
                // holds just the one new control after a switch.
                string select = comboBoxItem.Content.ToString().Trim();
                if (select.Equals("云南"))
                {
                    zaojiazixunContent.Children.Clear();
                    zaojiazixunContent.Children.Add(new ZaojiazixunForYunnanControl());
                }
                //贵州
                if (select.Equals("贵州"))
                {
                    zaojiazixunContent.Children.Clear();
                    zaojiazixunContent.Children.Add(new ZaojiazixunForGuizhouControl());
                }
                //四川
                if (select.Equals("四川"))
                {
                    zaojiazixunContent.Children.Clear();
                    zaojiazixunContent.Children.Add(new ZaojiazixunForSichuanControl());
                }
            }
            catch (Exception e2)
            {
            }
        }
    }
}
