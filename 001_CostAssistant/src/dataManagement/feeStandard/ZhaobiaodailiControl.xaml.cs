/*
 * Calculates a tender-agency service fee from a bid amount using cumulative banded rates, applies
 * a percentage discount, and renders a step-by-step report that can be copied to the clipboard.
 * Selecting a tree item runs setRatio, which loads the seven band rates for one tender type and
 * recalculates. Each edit of the amount box also reruns caculateBiaozhunshoufei, which picks a
 * band, calls the matching band helper, writes the standard-fee label and then calls
 * caculateZhekou. The discount step reads the standard fee back out of that label, so it must run
 * after the label is written. The ratio fields, dailileixing and range are the state these
 * handlers share.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Text.RegularExpressions;
using System.Diagnostics;
using CostAssistant.Properties;
using costassistant.Util;

namespace costassistant.dataManagement.feeStandard {
    /// <summary>
    /// ZhaobiaodailiControl.xaml 的交互逻辑
    /// </summary>
    public partial class ZhaobiaodailiControl : UserControl {

        /// <summary>
        /// ratio1 to ratio7 are the rates for the bands 0–100, 100–500, 500–1000, 1000–5000,
        /// 5000–10000, 10000–100000 and above 100000. They stay 0 until setRatio matches a tender
        /// type, and caculateBiaozhunshoufei reads a zero ratio1 as "no type chosen yet".
        /// </summary>
        double ratio1 = 0;//招标比例
        double ratio2 = 0;
        double ratio3 = 0;
        double ratio4 = 0;
        double ratio5 = 0;
        double ratio6 = 0;
        double ratio7 = 0;
        
        /// <summary>
        /// Tender type text shown in the report. range is the tier index (1–7) of the last
        /// calculation, and it decides how many report rows are shown and how tall the border is.
        /// </summary>
        string dailileixing = null;
        int range = 0;

        public ZhaobiaodailiControl() {
            InitializeComponent();
        }

        
        /// <summary>
        /// Runs on every keystroke, so partial text such as "12." fails the number check and
        /// switches the report back to its blank rule view until the entry is valid again.
        /// Exceptions are discarded here.
        /// </summary>
        private void zhongbiaojine_TextChanged(object sender, TextChangedEventArgs e) {
            try{
                caculateBiaozhunshoufei();
            }catch(Exception){}
        }

        //计算招标代理服务收费标准
        private void caculateBiaozhunshoufei() {
            // Any failure in this method is swallowed, so the labels keep whatever they showed
            // before.
            try 
            {
                // Every type in setRatio sets ratio1 to a non-zero value, so this returns early
                // only before a type has been chosen; the typed amount is then ignored and no
                // label changes.
                if (ratio1 == 0)
                { return; }
                double value = 0;
                double result = 0;
                // Accepts "0", whole numbers without leading zeros with an optional fraction, or
                // "0." followed by digits. Negative signs, blanks, spaces, commas, "007", ".5" and
                // "1." are all rejected.
                String reg = @"^(0|([1-9][0-9]*(\.[0-9]+)?)|(0\.[0-9]+))$";
                if (Regex.IsMatch(zhongbiaojine.Text, reg))//数字验证   
                {
                    // The report labels the total in 万元, so the amount is read in the same unit.
                    value = double.Parse(zhongbiaojine.Text);
                    // Bands are closed at the top, so 500 falls in band 2. The formulas meet at
                    // each boundary, so band 3's helper would give the same figure there. An
                    // amount of 0 falls in band 1 and yields 0, and caculateZhekou then clears the
                    // discount.
                    if (value <= 100)
                    {
                        range = 1;
                        result = between0and100(value);
                        biaozhunshoufei_label.Content = result;
                    }
                    else if (value > 100 && value <= 500)
                    {
                        range = 2;
                        result = between100and500(value);
                        biaozhunshoufei_label.Content = result;
                    }
                    else if (value > 500 && value <= 1000)
                    {
                        range = 3;
                        result =between500and1000(value);
                        biaozhunshoufei_label.Content = result;
                    }
                    else if (value > 1000 && value <= 5000)
                    {
                        range = 4;
                        result = between1000and5000(value);
                        biaozhunshoufei_label.Content = result;
                    }
                    else if (value > 5000 && value <= 10000)
                    {
                        range = 5;
                        result = between5000and10000(value);
                        biaozhunshoufei_label.Content = result;
                    }
                    else if (value > 10000 && value <= 100000)
                    {
                        range = 6;
                        result = between10000and100000(value);
                        biaozhunshoufei_label.Content = result;
                    }
                    else if (value > 100000)
                    {
                        range = 7;
                        result = above100000(value);
                        biaozhunshoufei_label.Content = result;
                    }
                    // This call must come after the label is set because caculateZhekou parses the
                    // standard fee from biaozhunshoufei_label.
                    caculateZhekou();
                }
                else//显示计价规则
                {
                    // On invalid input, both results are cleared, every band row and the total
                    // rows are hidden, and the titles lose their values. The early return skips
                    // building the report.
                    biaozhunshoufei_label.Content = null;
                    zhekoushoufei_label.Content = null;

                    this.baogaoBorder.Height = 180;
                    title3.Content = "计算类型为：";
                    title4.Content = "计算基数为：";
                    range1.Visibility = Visibility.Hidden;
                    range2.Visibility = Visibility.Hidden;
                    range3.Visibility = Visibility.Hidden;
                    range4.Visibility = Visibility.Hidden;
                    range5.Visibility = Visibility.Hidden;
                    range6.Visibility = Visibility.Hidden;
                    range7.Visibility = Visibility.Hidden;
                    xian.Visibility = Visibility.Hidden;
                    leiji.Visibility = Visibility.Hidden;
                    return;
                }

                //构造计算报告
                this.baogaoBorder.Height = 180;
                // All rows are hidden first so that rows left over from a higher band on an
                // earlier amount do not stay visible when the new amount is in a lower band.
                range1.Visibility = Visibility.Hidden;
                range2.Visibility = Visibility.Hidden;
                range3.Visibility = Visibility.Hidden;
                range4.Visibility = Visibility.Hidden;
                range5.Visibility = Visibility.Hidden;
                range6.Visibility = Visibility.Hidden;
                range7.Visibility = Visibility.Hidden;
                // dailileixing is still null if the chosen tree header matched none of the known
                // types, though the ratios from the earlier selection remain in effect.
                title3.Content = "计算类型为：" + dailileixing;
                title4.Content = "计算基数为：" + zhongbiaojine.Text;

                if (range == 1)
                {
                    // The border grows by 35 for each visible band row plus two more for the xian
                    // and leiji rows. Band 1 gives 180 + 35 × 3 = 285, and band 7 gives 495.
                    baogaoBorder.Height = 180+35*(range+2);
                    range1.Visibility = Visibility.Visible;
                    xian.Visibility = Visibility.Visible;
                    leiji.Visibility = Visibility.Visible;
                    // In band 1 the single row charges the whole amount. With 服务招标 and an amount
                    // of 80, it shows 80 × 0.015 = 1.2.
                    range1.Content = "0----" + value + ":    " + value + " × " + ratio1 + " = " + result;
                    leiji.Content = "各项结果累计为："+result+"（万元）";
                }
                else if (range == 2)
                {
                    baogaoBorder.Height = 180 + 35 * (range + 2);
                    range1.Visibility = Visibility.Visible;
                    range2.Visibility = Visibility.Visible;
                    xian.Visibility = Visibility.Visible;
                    leiji.Visibility = Visibility.Visible;
                    // Full bands below the current one show their fixed widths (100, 400, 500,
                    // 4000, 5000, 90000). Only the last row uses the typed amount minus the band's
                    // lower bound.
                    range1.Content = "0----100:    100 × " + ratio1 + " = " + 100 * ratio1;
                    range2.Content = "100----" + value + ":    " + (value - 100) + " × " + ratio2 + " = " + (value - 100) * ratio2;
                    leiji.Content = "各项结果累计为：" + result + "（万元）";
                }
                else if (range == 3)
                {
                    baogaoBorder.Height = 180 + 35 * (range + 2);
                    range1.Visibility = Visibility.Visible;
                    range2.Visibility = Visibility.Visible;
                    range3.Visibility = Visibility.Visible;
                    xian.Visibility = Visibility.Visible;
                    leiji.Visibility = Visibility.Visible;
                    range1.Content = "0----100:    100 × " + ratio1 + " = " + 100 * ratio1;
                    range2.Content = "100----500:    400 × " + ratio2 + " = " + 400 * ratio2;
                    // Example with 工程招标 and an amount of 800: the rows read 1, 2.8 and 300 ×
                    // 0.0055 = 1.65, and leiji shows the rounded total of 5.45.
                    range3.Content = "500----" + value + ":    " + (value - 500) + " × " + ratio3 + " = " + (value - 500) * ratio3;
                    leiji.Content = "各项结果累计为：" + result + "（万元）";
                }
                else if (range == 4)
                {
                    baogaoBorder.Height = 180 + 35 * (range + 2);
                    range1.Visibility = Visibility.Visible;
                    range2.Visibility = Visibility.Visible;
                    range3.Visibility = Visibility.Visible;
                    range4.Visibility = Visibility.Visible;
                    xian.Visibility = Visibility.Visible;
                    leiji.Visibility = Visibility.Visible;
                    range1.Content = "0----100:    100 × " + ratio1 + " = " + 100 * ratio1;
                    range2.Content = "100----500:    400 × " + ratio2 + " = " + 400 * ratio2;
                    range3.Content = "500----1000:    500 × " + ratio3 + " = " + 500 * ratio3;
                    range4.Content = "1000----" + value + ":    " + (value - 1000) + " × " + ratio4 + " = " + (value - 1000) * ratio4;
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
                    xian.Visibility = Visibility.Visible;
                    leiji.Visibility = Visibility.Visible;
                    range1.Content = "0----100:    100 × " + ratio1 + " = " + 100 * ratio1;
                    range2.Content = "100----500:    400 × " + ratio2 + " = " + 400 * ratio2;
                    range3.Content = "500----1000:    500 × " + ratio3 + " = " + 500 * ratio3;
                    range4.Content = "1000----5000:    4000 × " + ratio4 + " = " + 4000 * ratio4;
                    // These rows rebuild the sum that between5000and10000 computes. They are not
                    // rounded, while the total in leiji is rounded to 6 places.
                    range5.Content = "5000----" + value + ":    " + (value - 5000) + " × " + ratio5 + " = " + (value - 5000) * ratio5;
                    leiji.Content = "各项结果累计为：" + result + "（万元）";
                }
                else if (range == 6)
                {
                    baogaoBorder.Height = 180 + 35 * (range + 2);
                    range1.Visibility = Visibility.Visible;
                    range2.Visibility = Visibility.Visible;
                    range3.Visibility = Visibility.Visible;
                    range4.Visibility = Visibility.Visible;
                    range5.Visibility = Visibility.Visible;
                    range6.Visibility = Visibility.Visible;
                    xian.Visibility = Visibility.Visible;
                    leiji.Visibility = Visibility.Visible;
                    range1.Content = "0----100:    100 × " + ratio1 + " = " + 100 * ratio1;
                    range2.Content = "100----500:    400 × " + ratio2 + " = " + 400 * ratio2;
                    range3.Content = "500----1000:    500 × " + ratio3 + " = " + 500 * ratio3;
                    range4.Content = "1000----5000:    4000 × " + ratio4 + " = " + 4000 * ratio4;
                    range5.Content = "5000----10000:    5000 × " + ratio5 + " = " + 5000 * ratio5;
                    range6.Content = "10000----" + value + ":    " + (value - 10000) + " × " + ratio6 + " = " + (value - 10000) * ratio6;
                    leiji.Content = "各项结果累计为：" + result + "（万元）";
                }
                else if (range == 7)
                {
                    // Band 7 is the only case that shows every row. The height is 180 + 35 × 9 =
                    // 495.
                    baogaoBorder.Height = 180 + 35 * (range + 2);
                    range1.Visibility = Visibility.Visible;
                    range2.Visibility = Visibility.Visible;
                    range3.Visibility = Visibility.Visible;
                    range4.Visibility = Visibility.Visible;
                    range5.Visibility = Visibility.Visible;
                    range6.Visibility = Visibility.Visible;
                    range7.Visibility = Visibility.Visible;
                    xian.Visibility = Visibility.Visible;
                    leiji.Visibility = Visibility.Visible;
                    range1.Content = "0----100:    100 × " + ratio1 + " = " + 100 * ratio1;
                    range2.Content = "100----500:    400 × " + ratio2 + " = " + 400 * ratio2;
                    range3.Content = "500----1000:    500 × " + ratio3 + " = " + 500 * ratio3;
                    range4.Content = "1000----5000:    4000 × " + ratio4 + " = " + 4000 * ratio4;
                    range5.Content = "5000----10000:    5000 × " + ratio5 + " = " + 5000 * ratio5;
                    range6.Content = "10000----100000:    90000 × " + ratio6 + " = " + 90000 * ratio6;
                    // The open-ended top band charges everything above 100000 at ratio7.
                    range7.Content = "100000----" + value + ":    " + (value - 100000) + " × " + ratio7 + " = " + (value - 100000) * ratio7;
                    leiji.Content = "各项结果累计为：" + result + "（万元）";
                }

            }
            catch (Exception) 
            { }
        }

        

        //代理服务费折扣
        private void zhekou_TextChanged(object sender, TextChangedEventArgs e) {
            try{
                caculateZhekou();
            }catch(Exception){}
        }

        /// <summary>
        /// The discounted fee is the standard fee times a percentage: entering 85 for a standard
        /// fee of 5.45 gives 5.45 × 0.85 = 4.6325.
        /// </summary>
        private void caculateZhekou() {
            try
            {
                // When the standard-fee label is empty, for example before any valid amount,
                // ToString on its null content throws. The catch then leaves the discount label
                // unchanged.
                double biaozhunshoufei = double.Parse(biaozhunshoufei_label.Content.ToString());
                // A zero standard fee clears the discounted value.
                if (biaozhunshoufei == 0)
                {
                    zhekoushoufei_label.Content = null;
                    return;
                }
                double value;
                double result;
                String reg = @"^(0|([1-9][0-9]*(\.[0-9]+)?)|(0\.[0-9]+))$";
                // The discount box uses the same number pattern as the amount box, so a blank or
                // partial entry clears the discounted fee instead of keeping a stale one.
                if (Regex.IsMatch(zhekou.Text, reg))//数字验证   
                {
                    // The box holds a percentage, so 100 leaves the fee unchanged. The pattern
                    // does not cap the value, so figures above 100 raise the fee.
                    value = double.Parse(zhekou.Text) / 100.0;
                    result = Math.Round(biaozhunshoufei * value, 6);
                    zhekoushoufei_label.Content = result;
                }
                else
                {
                    zhekoushoufei_label.Content = null;
                }
            }
            catch (Exception) 
            {
            }
        }

        //设置代理服务机构自主确定的收费标准,值为百分比
        private double between0and100(double value)
        {
            // Each band helper adds the full width of every lower band times its rate, plus the
            // part of the amount inside its own band times that band's rate. The result is rounded
            // to 6 decimals, and both return paths give the same rounded value.
            double result = 0;
            try
            {
                result = value * ratio1;
                return Math.Round(result, 6);
            }
            catch (Exception) { }
            return Math.Round(result, 6);
        }

        private double between100and500(double value)
        {
            double result = 0;
            try
            {
                // Example with 货物招标 and an amount of 300: 100 × 0.015 + 200 × 0.011 = 1.5 + 2.2 =
                // 3.7.
                result = 100 * ratio1 + (value - 100) * ratio2;
                return Math.Round(result, 6);
            }
            catch (Exception) { }
            return Math.Round(result, 6);
        }

        private double between500and1000(double value)
        {
            double result = 0;
            try
            {
                result = 100 * ratio1 + 400 * ratio2 + (value - 500) * ratio3;
                return Math.Round(result, 6);
            }
            catch (Exception) { }
            return Math.Round(result, 6);
        }

        private double between1000and5000(double value)
        {
            double result =0;
            try
            {
                // The fixed terms 100, 400 and 500 are the widths of bands 1–3, and together they
                // reach the band's lower bound of 1000.
                result = 100 * ratio1 + 400 * ratio2 + 500 * ratio3 + (value - 1000) * ratio4;
                return Math.Round(result, 6);
            }
            catch (Exception) { }
            return Math.Round(result, 6);
        }

        private double between5000and10000(double value)
        {
            double result = 0;
            try
            {
                result = 100 * ratio1 + 400 * ratio2 + 500 * ratio3 + 4000 * ratio4 + (value - 5000) * ratio5;
                return Math.Round(result, 6);
            }
            catch (Exception) { }
            return Math.Round(result, 6);
        }

        private double between10000and100000(double value)
        {
            double result = 0;
            try
            {
                // The widths 100 + 400 + 500 + 4000 + 5000 sum to 10000, which is this band's
                // lower bound.
                result = 100 * ratio1 + 400 * ratio2 + 500 * ratio3 + 4000 * ratio4 + 5000 * ratio5 + (value - 10000) * ratio6;
                return Math.Round(result, 6);
            }
            catch (Exception) { }
            return Math.Round(result, 6);
        }

        private double above100000(double value)
        {
            double result = 0;
            try
            {
                // The six full bands cover 0–100000, and the remainder is charged at ratio7.
                result = 100 * ratio1 + 400 * ratio2 + 500 * ratio3 + 4000 * ratio4 + 5000 * ratio5 + 90000 * ratio6 + (value - 100000) * ratio7;
                return Math.Round(result, 6);
            }
            catch (Exception) { }
            return Math.Round(result, 6);
        }

        //切换收费类型
        private void setRatio(Object sender, RoutedEventArgs e)
        {
            // The sender must be a TreeViewItem, and its header text is compared exactly with the
            // three type names. A header that matches none of them leaves the previous ratios and
            // dailileixing in place, but the recalculation below still runs.
            try
            {
                TreeViewItem sendobj = (TreeViewItem)sender;
                String dailileixingtemp = sendobj.Header.ToString();

                // The three types differ only in ratio1–ratio5. All of them use 0.0005 for band 6
                // and 0.0001 for band 7.
                if (dailileixingtemp.Equals("1.服务招标"))
                {
                    ratio1 = 0.015;
                    ratio2 = 0.008;
                    ratio3 = 0.0045;
                    ratio4 = 0.0025;
                    ratio5 = 0.001;
                    ratio6 = 0.0005;
                    ratio7 = 0.0001;
                    zhaobiaoleixing_select.Content = "当前选择：1.服务招标";
                    dailileixing = "1.服务招标";
                }
                else if (dailileixingtemp.Equals("2.工程招标"))
                {
                    ratio1 = 0.01;
                    ratio2 = 0.007;
                    ratio3 = 0.0055;
                    ratio4 = 0.0035;
                    ratio5 = 0.002;
                    ratio6 = 0.0005;
                    ratio7 = 0.0001;
                    zhaobiaoleixing_select.Content = "当前选择：2.工程招标";
                    dailileixing = "2.工程招标";
                }
                else if (dailileixingtemp.Equals("3.货物招标"))
                {
                    ratio1 = 0.015;
                    ratio2 = 0.011;
                    ratio3 = 0.008;
                    ratio4 = 0.005;
                    ratio5 = 0.0025;
                    ratio6 = 0.0005;
                    ratio7 = 0.0001;
                    zhaobiaoleixing_select.Content = "当前选择：3.货物招标";
                    dailileixing = "3.货物招标";
                }
                // Recalculating here refreshes the standard fee, the discount and the report for
                // the amount already typed, so a type switch takes effect without re-entering the
                // amount.
                caculateBiaozhunshoufei();
            }
            catch (Exception) { }
        }

        private void copy_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The five title rows are always copied; rows below them are added only when
                // visible and not blank.
                String result = title1.Content
                    + Environment.NewLine + title2.Content
                    + Environment.NewLine + title3.Content
                    + Environment.NewLine + title4.Content
                    + Environment.NewLine + title5.Content + Environment.NewLine;
                // Hidden rows, which may still hold text from an earlier bid, and rows with blank
                // text are left out. A null Content throws here, and the catch then reports the
                // copy as failed.
                if(range1.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(range1.Content.ToString()))
                    result += range1.Content + Environment.NewLine;
                if (range2.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(range2.Content.ToString()))
                    result += range2.Content + Environment.NewLine;
                if (range3.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(range3.Content.ToString()))
                    result += range3.Content + Environment.NewLine;
                if (range4.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(range4.Content.ToString()))
                    result += range4.Content + Environment.NewLine;
                if (range5.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(range5.Content.ToString()))
                    result += range5.Content + Environment.NewLine;
                if (range6.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(range6.Content.ToString()))
                    result += range6.Content + Environment.NewLine;
                if (range7.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(range7.Content.ToString()))
                    result += range7.Content + Environment.NewLine;

                if (xian.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(xian.Content.ToString()))
                    result += xian.Content + Environment.NewLine;
                if (leiji.Visibility == Visibility.Visible && !string.IsNullOrWhiteSpace(leiji.Content.ToString()))
                    result += leiji.Content + Environment.NewLine;

                // Clipboard.SetText can fail when another process holds the clipboard, and that
                // failure goes through the catch below.
                Clipboard.SetText(result);
            }
            catch (Exception)
            {
                // The return keeps the success message from appearing after a failure.
                MessageBox.Show("复制失败！");
                return;
            }
            MessageBox.Show("复制成功，可粘贴到WORD文档中进行编辑，形成计算报告！");
        }

        private void copy_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                Label labelSender = (Label)sender;
                ImageBrush iBgBrush = new ImageBrush();
                // On hover, the button background is swapped to the selected image, and
                // copy_MouseLeave restores the normal image.
                iBgBrush.ImageSource = new BitmapImage(new Uri("img\\btbg_xuanzhong.png", UriKind.Relative));
                labelSender.Background = iBgBrush;
            }
            catch (Exception)
            {
            }
        }

        private void copy_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                Label labelSender = (Label)sender;
                ImageBrush iBgBrush = new ImageBrush();
                // This restores the normal background set aside by copy_MouseEnter.
                iBgBrush.ImageSource = new BitmapImage(new Uri("img\\btbg.png", UriKind.Relative));
                labelSender.Background = iBgBrush;
            }
            catch (Exception)
            {
            }
        }

        private void yiju_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The document path is passed to explorer.exe, which opens the file with the
                // program associated with it.
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = "explorer.exe";
                // The path is Config.SystemBase plus a fixed subfolder and file name.
                startInfo.Arguments = Config.SystemBase + "\\收费标准文件\\《招标代理服务收费管理暂行办法》计价格[2002]1980号文&发改价格[2011]534号.doc";
                try
                {
                    Process.Start(startInfo);
                }
                catch (Exception)
                {
                    // Only a failure to start the process is reported to the user; exceptions
                    // raised before it, such as while building the path, are silently ignored by
                    // the outer catch.
                    MessageBox.Show("打开失败！");
                }
            }
            catch (Exception)
            {
            }
        }

        private void yiju_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                TextBlock textSender = (TextBlock)sender;
                // Underlining on hover makes the text block act as a link to the fee-standard
                // document that yiju_MouseUp opens.
                textSender.TextDecorations = TextDecorations.Underline;
            }
            catch (Exception)
            {
            }
        }

        private void yiju_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                TextBlock textSender = (TextBlock)sender;
                // Setting the decorations to null removes the hover underline.
                textSender.TextDecorations = null;
            }
            catch (Exception)
            {
            }
        }
    }
}
