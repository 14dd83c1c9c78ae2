/*
 * Computes one material row's unit and total price difference. toNumber parses each text field.
 * Only the part of the construction-period price that falls outside a band counts; the band runs
 * from the lower of base and bid price less the risk percentage up to the higher plus it.
 */
using System;
using costassistant.model;

namespace costassistant.toolbox.cailiaotiaocha
{
    /// <summary>
    /// 材料调差计算，按川建造价发（2009）75号文件的调差办法：施工期均价（shigongjia）相对投标单价
    /// （toubiaojia）、基准价（xinxijia）的变动，超出风险幅度（fengxian，%）的部分调整。
    /// 涨价以投标单价与基准价中较高者为起点，跌价以较低者为起点：
    ///   涨：施工期均价 &gt; 较高者 ×（1 + 风险幅度）时，单价差 = 施工期均价 − 较高者 ×（1 + 风险幅度）
    ///   跌：施工期均价 &lt; 较低者 ×（1 − 风险幅度）时，单价差 = 施工期均价 − 较低者 ×（1 − 风险幅度）（负数）
    ///   其余在风险幅度以内，单价差 = 0
    /// 合价差 = 单价差 × 用量（yongliang）。两者保留两位小数。
    /// </summary>
    public static class TiaochaJisuan
    {
        /// <summary>
        /// 算出一行的 danjiacha、hejiacha。基准价、投标单价、施工期均价、风险幅度有一项不是数字时两者为空；
        /// 用量不是数字时合价差为空。风险幅度可写成 5 或 5%。
        /// </summary>
        public static void jisuan(CailiaotiaochaJisuan row)
        {
            double? xinxijia = toNumber(row.xinxijia);
            double? toubiaojia = toNumber(row.toubiaojia);
            double? shigongjia = toNumber(row.shigongjia);
            // The risk margin is read as a percent, so "5" and "5%" both give 5, while 0.05 means
            // 0.05%.
            double? fengxian = toNumber(row.fengxian == null ? null : row.fengxian.Trim().TrimEnd('%'));
            double? yongliang = toNumber(row.yongliang);

            row.danjiacha = null;
            row.hejiacha = null;
            if (xinxijia == null || toubiaojia == null || shigongjia == null || fengxian == null)
            {
                return;
            }

            // Example: xinxijia 100, toubiaojia 110 and fengxian 5 give shangxian 115.5 and
            // xiaxian 95. A shigongjia of 120 then gives cha 4.5, one of 90 gives −5, and anything
            // from 95 to 115.5 gives 0.
            double shangxian = Math.Max(xinxijia.Value, toubiaojia.Value) * (1 + fengxian.Value / 100);
            double xiaxian = Math.Min(xinxijia.Value, toubiaojia.Value) * (1 - fengxian.Value / 100);
            double cha = 0;
            if (shigongjia.Value > shangxian)
            {
                cha = shigongjia.Value - shangxian;
            }
            else if (shigongjia.Value < xiaxian)
            {
                cha = shigongjia.Value - xiaxian;
            }

            row.danjiacha = Math.Round(cha, 2);
            if (yongliang != null)
            {
                // Uses the already rounded unit difference, so yongliang 10 turns 4.5 into 45.
                row.hejiacha = Math.Round(row.danjiacha.Value * yongliang.Value, 2);
            }
        }

        private static double? toNumber(string s)
        {
            double d;
            if (s != null && double.TryParse(s.Trim(), out d))
            {
                return d;
            }
            return null;
        }
    }
}
