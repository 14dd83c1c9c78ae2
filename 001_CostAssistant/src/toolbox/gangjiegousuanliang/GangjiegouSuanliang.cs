using costassistant.model;
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace costassistant.toolbox.gangjiegousuanliang
{
    /// <summary>
    /// 求一行的重量 (kg) 和油漆面积 (m2)：工字钢、槽钢查型钢表 (XinggangBiao)，其余型钢按截面公式，
    /// 钢材密度 7.85 t/m3，规格尺寸以 mm 计。重量 = 每米重量 × 长度 (m) × 数量 (空按 1)。
    /// 规格写法：圆钢、方钢、六角钢、八角钢 Φ20 / 20 (直径、边长、对边距离)；圆管 Φ89×4 (外径×壁厚)；
    /// 圆管圆钢 either of the two；扁钢、钢板 -100×8 (宽×厚)；角钢 L50×5 / L63×40×5；矩管 □100×4 / □100×50×4；
    /// H型钢 H300×150×6.5×9 (高×宽×腹板厚×翼缘厚)；C型钢、Z型钢 C160×60×3 / C160×60×20×3 (高×宽×卷边×厚)。
    /// </summary>
    public static class GangjiegouSuanliang
    {
        // A prefix mark (I, [, Φ, L, H, □, -) then numbers joined by ×, x, X or *.
        static readonly Regex guige = new Regex(@"^\s*[^\d\s.]*\s*(\d+(?:\.\d+)?)(?:\s*[×xX*]\s*(\d+(?:\.\d+)?))*\s*$");

        /// <summary>
        /// Sets heavy and area of the row from its type, size, length and count; they are left empty when
        /// the size can't be read, the length is empty, or the row is 其他非钢材构件. 钢材按重量计 keeps
        /// the weight (and area) typed in.
        /// </summary>
        public static void jisuan(GangJieGouJiSuan row)
        {
            if (row.type == GangType.钢材按重量计)
                return;
            double[] meimi = row.type == null ? null : meimiZhongliangMianji(row.type.Value, row.size);
            if (meimi == null || row.length == null)
            {
                row.heavy = null;
                row.area = null;
                return;
            }
            double n = row.length.Value * (row.count ?? 1);
            row.heavy = Math.Round(meimi[0] * n, 3);
            row.area = Math.Round(meimi[1] * n, 3);
        }

        /// <summary>每米重量 (kg/m) 和每米油漆面积 (m2/m), or null.</summary>
        static double[] meimiZhongliangMianji(GangType type, string size)
        {
            if (string.IsNullOrWhiteSpace(size))
                return null;
            if (type == GangType.工字钢 || type == GangType.槽钢)
            {
                // "I20a", "工20A", "[12.6" → the 型号 of the table
                string xinghao = Regex.Replace(size.Trim().ToLowerInvariant(), @"^[^\d]+", "");
                if (type == GangType.工字钢)
                {
                    GongziGang g = XinggangBiao.gongziGang.FirstOrDefault(x => x.type == xinghao);
                    return g == null ? null : new[] { g.lilunHeavy, g.biaomianArea };
                }
                CaoGang c = XinggangBiao.caoGang.FirstOrDefault(x => x.type == xinghao);
                return c == null ? null : new[] { c.lilunHeavy, c.biaomianArea };
            }
            Match m = guige.Match(size);
            if (!m.Success)
                return null;
            double[] d = new[] { m.Groups[1] }.Concat(m.Groups[2].Captures.Cast<Capture>())
                .Select(x => double.Parse(x.Value, CultureInfo.InvariantCulture)).ToArray();
            int k = d.Length;
            double t = d[k - 1];
            double A, P; // 截面面积 mm2, 油漆周长 mm
            switch (type)
            {
                case GangType.圆钢 when k == 1:
                case GangType.圆管圆钢 when k == 1:
                    A = Math.PI * d[0] * d[0] / 4; P = Math.PI * d[0]; break;
                case GangType.圆管 when k == 2:
                case GangType.圆管圆钢 when k == 2:
                    A = Math.PI * (d[0] - t) * t; P = Math.PI * d[0]; break;
                case GangType.方钢 when k == 1:
                    A = d[0] * d[0]; P = 4 * d[0]; break;
                case GangType.六角钢 when k == 1:
                    A = Math.Sqrt(3) / 2 * d[0] * d[0]; P = 2 * Math.Sqrt(3) * d[0]; break;
                case GangType.八角钢 when k == 1:
                    A = 2 * (Math.Sqrt(2) - 1) * d[0] * d[0]; P = 8 * (Math.Sqrt(2) - 1) * d[0]; break;
                case GangType.扁钢 when k == 2:
                case GangType.钢板 when k == 2:
                    A = d[0] * t; P = 2 * (d[0] + t); break;
                case GangType.角钢 when k == 2 || k == 3:
                    A = t * (d[0] + d[k - 2] - t); P = 2 * (d[0] + d[k - 2]); break;
                case GangType.矩管 when k == 2 || k == 3:
                    A = 2 * t * (d[0] + d[k - 2] - 2 * t); P = 2 * (d[0] + d[k - 2]); break;
                case GangType.H型钢 when k == 4:
                    A = 2 * d[1] * t + (d[0] - 2 * t) * d[2]; P = 2 * d[0] + 4 * d[1] - 2 * d[2]; break;
                case GangType.C型钢 when k == 3 || k == 4:
                case GangType.Z型钢 when k == 3 || k == 4:
                    double juanbian = k == 4 ? d[2] : 0;
                    A = t * (d[0] + 2 * d[1] - 2 * t) + (juanbian > 0 ? 2 * t * (juanbian - t) : 0);
                    P = 2 * d[0] + 4 * d[1] + 4 * juanbian - 2 * t - (juanbian > 0 ? 4 * t : 0); break;
                default:
                    return null;
            }
            if (A <= 0)
                return null;
            return new[] { 7.85 * A / 1000, P / 1000 };
        }
    }
}
