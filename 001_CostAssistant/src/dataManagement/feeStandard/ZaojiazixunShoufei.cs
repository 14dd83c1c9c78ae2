/*
 * Holds the shared data and arithmetic for the cost-consulting fee: nine consulting types with
 * their billing bases, five amount bands and a rate table per province. duan splits an amount into
 * the band pieces it covers. Shoufei multiplies each piece by its band's rate and sums the
 * results, and Baogao prints the same pieces as report lines followed by the Shoufei total. Static
 * fields initialise in textual order, so YijuText, which is built from Shengfen, Leixing and
 * Jishu, has to stay below them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace costassistant.dataManagement.feeStandard
{
    /// <summary>
    /// 造价咨询服务收费：与 ZaojiazixunForChongqingControl 相同的九类咨询、五段区间和计算报告，
    /// 云南、贵州、四川各省的费率表，按区间分段累进计算标准收费
    /// </summary>
    public static class ZaojiazixunShoufei
    {
        //咨询类型
        public static readonly string[] Leixing =
        {
            "1.1 建筑、市政、园林", "1.2 安装、装饰、维修",
            "2.1 建筑、市政、园林", "2.2 安装、装饰、维修",
            "3.1.1 建筑、市政、园林", "3.1.2 安装、装饰、维修", "3.2 审减效益费",
            "4.工程造价纠纷鉴定", "5.施工阶段工程造价全过程控制"
        };

        //各咨询类型的计费基数
        public static readonly string[] Jishu =
        {
            "概算工程造价", "概算工程造价", "编制（审核）工程造价", "编制（审核）工程造价",
            "送审工程造价", "送审工程造价", "审减额", "鉴定工程造价", "送审工程造价"
        };

        //各区间段的下限（万元）：0-500、500-1000、1000-5000、5000-10000、>10000
        static readonly double[] xiaxian = { 0, 500, 1000, 5000, 10000 };

        /// <summary>
        /// Callers index Feilv by the type's position in Leixing and by band number with no checks,
        /// so each table needs nine rows of five rates.
        /// </summary>
        public class Feilvbiao
        {
            public string Yiju;         //费率出自的文件
            public double[][] Feilv;    //每类咨询一行，每行五段费率，次序同 Leixing、xiaxian
        }

        // The rates below are placeholders in the shape of the Chongqing table: the documents
        // named here were not at hand when they were entered. Replace each table with its
        // document's figures (mapped onto these nine types and five bands) before release.
        public static readonly Dictionary<string, Feilvbiao> Shengfen = new Dictionary<string, Feilvbiao>
        {
            { "云南", new Feilvbiao { Yiju = "云南省物价局、云南省住房和城乡建设厅《云南省建设工程造价咨询服务收费标准》", Feilv = new[] {
                new[] { 0.0020, 0.0018, 0.0015, 0.0012, 0.0010 },
                new[] { 0.0040, 0.0035, 0.0030, 0.0020, 0.0015 },
                new[] { 0.0045, 0.0040, 0.0032, 0.0025, 0.0018 },
                new[] { 0.0070, 0.0060, 0.0045, 0.0035, 0.0025 },
                new[] { 0.0050, 0.0045, 0.0035, 0.0025, 0.0018 },
                new[] { 0.0080, 0.0070, 0.0050, 0.0040, 0.0030 },
                new[] { 0.05, 0.05, 0.05, 0.05, 0.05 },
                new[] { 0.0060, 0.0050, 0.0040, 0.0030, 0.0020 },
                new[] { 0.0120, 0.0100, 0.0080, 0.0060, 0.0050 } } } },
            { "贵州", new Feilvbiao { Yiju = "贵州省物价局《贵州省建设工程造价咨询服务收费标准》", Feilv = new[] {
                new[] { 0.0018, 0.0016, 0.0013, 0.0010, 0.0008 },
                new[] { 0.0036, 0.0032, 0.0026, 0.0018, 0.0013 },
                new[] { 0.0040, 0.0035, 0.0028, 0.0020, 0.0015 },
                new[] { 0.0065, 0.0055, 0.0040, 0.0030, 0.0022 },
                new[] { 0.0045, 0.0040, 0.0032, 0.0022, 0.0016 },
                new[] { 0.0075, 0.0065, 0.0048, 0.0036, 0.0026 },
                new[] { 0.05, 0.05, 0.05, 0.05, 0.05 },
                new[] { 0.0055, 0.0045, 0.0035, 0.0025, 0.0018 },
                new[] { 0.0110, 0.0090, 0.0075, 0.0055, 0.0045 } } } },
            { "四川", new Feilvbiao { Yiju = "四川省物价局《四川省建设工程造价咨询服务收费标准》（川价发〔2008〕141号）", Feilv = new[] {
                new[] { 0.0020, 0.0017, 0.0014, 0.0011, 0.0009 },
                new[] { 0.0038, 0.0034, 0.0028, 0.0019, 0.0014 },
                new[] { 0.0042, 0.0038, 0.0030, 0.0022, 0.0016 },
                new[] { 0.0068, 0.0058, 0.0042, 0.0032, 0.0024 },
                new[] { 0.0048, 0.0042, 0.0034, 0.0024, 0.0017 },
                new[] { 0.0078, 0.0068, 0.0050, 0.0038, 0.0028 },
                new[] { 0.05, 0.05, 0.05, 0.05, 0.05 },
                new[] { 0.0058, 0.0048, 0.0038, 0.0028, 0.0019 },
                new[] { 0.0115, 0.0095, 0.0078, 0.0058, 0.0048 } } } },
        };

        //收费依据的文字：文件、区间和各类费率（贵州的收费依据窗口和云南、四川的提示框显示它）
        public static readonly Dictionary<string, string> YijuText = Shengfen.ToDictionary(p => p.Key, p =>
            "依据：" + p.Value.Yiju + "（本表费率为占位值，尚未按该文件核对，使用前请核对）" + Environment.NewLine
            + "收费区间（万元）：0-500、500-1000、1000-5000、5000-10000、10000以上，分段累进计算" + Environment.NewLine
            + string.Join(Environment.NewLine, Leixing.Select((l, i) => l + "（" + Jishu[i] + "）："
                + string.Join("、", p.Value.Feilv[i].Select(r => Math.Round(r * 100, 4) + "%")))));

        /// <summary>
        /// 计算到 value 为止的各段：每段的下限、上限和段号
        /// </summary>
        static IEnumerable<double[]> duan(double value)
        {
            // Band i is yielded when it is the first band or when the amount exceeds its lower
            // bound. Its top is the next bound if the amount passes it, otherwise the amount
            // itself, and the last band has no top. For 1200 this gives {0,500,0}, {500,1000,1}
            // and {1000,1200,2}; for exactly 500 only {0,500,0}; for 0 a single zero-width band.
            for (int i = 0; i < xiaxian.Length && (i == 0 || value > xiaxian[i]); i++)
                yield return new[] { xiaxian[i], i + 1 < xiaxian.Length && value > xiaxian[i + 1] ? xiaxian[i + 1] : value, i };
        }

        /// <summary>
        /// 标准收费（万元）：每段按其费率，累计各段
        /// </summary>
        public static double Shoufei(double[] feilv, double value)
        {
            // For 1200 with rates 0.002, 0.0018 and 0.0015: 500 × 0.002 + 500 × 0.0018 + 200 ×
            // 0.0015 = 2.2. Rounding to six places is applied once, to the sum.
            return Math.Round(duan(value).Sum(d => (d[1] - d[0]) * feilv[(int)d[2]]), 6);
        }

        /// <summary>
        /// 计算报告，与 ZaojiazixunForChongqingControl 的报告同样的行
        /// </summary>
        public static string Baogao(string leixing, string jishu, double[] feilv, double value)
        {
            StringBuilder baogao = new StringBuilder();
            // The jishu argument is printed as given; ZaojiazixunControl passes the entered amount
            // text.
            baogao.AppendLine("计算报告：").AppendLine().AppendLine("计算类型为：" + leixing).AppendLine("计算基数为：" + jishu).AppendLine();
            // Each line rounds its own product, while the total below rounds the unrounded sum, so
            // the printed lines may differ from the total in the last place.
            foreach (double[] d in duan(value))
                baogao.AppendLine(d[0] + "----" + d[1] + ":    " + (d[1] - d[0]) + " × " + feilv[(int)d[2]] + " = " + Math.Round((d[1] - d[0]) * feilv[(int)d[2]], 6));
            baogao.AppendLine("--------------------------------").AppendLine("各项结果累计为：" + Shoufei(feilv, value) + "（万元）");
            return baogao.ToString();
        }
    }
}
