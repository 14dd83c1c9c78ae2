/*
 * Computes cut and fill for one grid square by the square-grid method. jisuan first derives each
 * corner's H from design minus natural elevation. It then gets the volumes from tufang, splits
 * them into soil and rock by the row's percentages, and lets biaoqian set the balances and display
 * strings. heji recomputes each square's volumes for its balance but adds the soil and rock values
 * that jisuan already stored on each row, so jisuan must run on the rows first.
 */
using System;
using System.Collections.Generic;
using costassistant.model;

namespace costassistant.toolbox.wanggetufang
{
    /// <summary>
    /// 方格网法计算土方。施工高度 H = 设计标高 - 自然地坪标高，正为填方、负为挖方（H为0的角点在零线上，
    /// 归填方一侧）；角点1、2、3、4依次绕方格一周，边长a；零线在方格边上按两端H线性内插，
    /// b、c为零线截出的边长：
    /// 四点同号（正方形）V = a²/4·ΣH；两点对两点（梯形）V = a/8·(b+c)·ΣH；
    /// 一点对三点：一点（三角形）V = b·c·H/6，三点（五角形）V = (a² - b·c/2)·ΣH/5；
    /// 对角同号（四角正负相间）：每个角点一个三角形。
    /// </summary>
    public static class WanggetufangJisuan
    {
        /// <summary>
        /// 一个方格的 { 挖方量, 填方量 }；h为四个角点的施工高度。
        /// </summary>
        public static double[] tufang(double a, double[] h)
        {
            // v[0] collects cut and v[1] collects fill, both as positive magnitudes.
            double[] v = new double[2];
            // All corners fall on one side, with zeros counted as fill. For example, a=10 and
            // H={1,2,3,2} gives 100/4·8 = 200 of fill. With H={-1,0,-1,-1}, the zero corner adds 0
            // to fill.
            if (!Array.Exists(h, x => x > 0) || !Array.Exists(h, x => x < 0))
            {
                foreach (double x in h)
                    v[bian(x)] += a * a / 4 * Math.Abs(x);
                return v;
            }
            // Mixed signs: each corner is tested as a lone corner, a checkerboard corner, or the
            // first of a same-side pair.
            for (int i = 0; i < 4; i++)
            {
                // 下一角点、对角点、上一角点
                int q = (i + 1) % 4, o = (i + 2) % 4, p = (i + 3) % 4;
                // Corner i differs from both neighbours, so it has a triangle. If the opposite
                // corner also differs, i is alone and the other three form the pentagon. If the
                // opposite corner matches i, the square is a checkerboard and each of the four
                // corners adds only its triangle. For example, a=10 and H={-1,1,1,1} give b=c=5,
                // cut 25/6≈4.17, and fill (100-12.5)·3/5 = 52.5.
                if (!tong(h[i], h[p]) && !tong(h[i], h[q]))
                {
                    double b = ling(a, h[i], h[p]), c = ling(a, h[i], h[q]);
                    v[bian(h[i])] += b * c * Math.Abs(h[i]) / 6;
                    if (!tong(h[i], h[o]))
                        v[bian(h[o])] += (a * a - b * c / 2) * (Math.Abs(h[p]) + Math.Abs(h[q]) + Math.Abs(h[o])) / 5;
                }
                else if (tong(h[i], h[q]) && !tong(h[i], h[p]) && !tong(h[i], h[o]))
                {
                    // Corners i and i+1 are the same-side pair, so each pair is counted once, by
                    // its first corner. For example, a=10 and H={-1,-1,1,1} give cut 10·(5+5)·2/8
                    // = 25. Corner 2 then adds the matching 25 of fill.
                    v[bian(h[i])] += a * (ling(a, h[i], h[p]) + ling(a, h[q], h[o])) * (Math.Abs(h[i]) + Math.Abs(h[q])) / 8;
                }
            }
            return v;
        }

        /// <summary>
        /// 由一行的边长和标高求出施工高度H1..H4、挖方填方、按土方石方比例（%，缺一个按100减另一个，
        /// 都空按全为土方）分出的挖土挖石填土填石、挖方结余填方结余和它们的显示文字；数据不全时结果为空。
        /// </summary>
        public static void jisuan(WanggetufangJiSuanJieguo r)
        {
            // The elevations are nullable, so a missing elevation makes that H null, and tufang
            // then returns null.
            r.H1 = r.H1_sheji - r.H1_ziran;
            r.H2 = r.H2_sheji - r.H2_ziran;
            r.H3 = r.H3_sheji - r.H3_ziran;
            r.H4 = r.H4_sheji - r.H4_ziran;
            double[] v = tufang(r);
            // With 70 and an empty second value, the split is 70/30. With both empty it is 100/0.
            // With an empty first value and 20, it is 80/20. Two entered values are used as given,
            // even if they do not add up to 100.
            double tu = r.tufangRatio ?? 100 - (r.shifangRatio ?? 0), shi = r.shifangRatio ?? 100 - tu;
            r.tufangRatio_label = tu + "%";
            r.shifangRatio_label = shi + "%";
            // When the square is incomplete, v is null and all four parts become null.
            r.watu = v?[0] * tu / 100;
            r.washi = v?[0] * shi / 100;
            r.tiantu = v?[1] * tu / 100;
            r.tianshi = v?[1] * shi / 100;
            biaoqian(r, v?[0], v?[1]);
        }

        /// <summary>
        /// 整个方格网的合计：挖土挖石填土填石相加，结余按全部挖方与全部填方相抵。
        /// </summary>
        public static WanggetufangJiSuanJieguo heji(IEnumerable<WanggetufangJiSuanJieguo> rows)
        {
            // The sums start at 0 rather than null, so a grid with no complete squares still shows
            // 0.00.
            WanggetufangJiSuanJieguo he = new WanggetufangJiSuanJieguo { watu = 0, washi = 0, tiantu = 0, tianshi = 0 };
            double wa = 0, tian = 0;
            foreach (WanggetufangJiSuanJieguo r in rows)
            {
                double[] v = tufang(r);
                // Incomplete squares add nothing to any total.
                if (v == null)
                    continue;
                wa += v[0];
                tian += v[1];
                he.watu += r.watu;
                he.washi += r.washi;
                he.tiantu += r.tiantu;
                he.tianshi += r.tianshi;
            }
            biaoqian(he, wa, tian);
            return he;
        }

        private static double[] tufang(WanggetufangJiSuanJieguo r)
        {
            if (r.A == null || r.H1 == null || r.H2 == null || r.H3 == null || r.H4 == null)
                return null;
            return tufang(r.A.Value, new double[] { r.H1.Value, r.H2.Value, r.H3.Value, r.H4.Value });
        }

        private static void biaoqian(WanggetufangJiSuanJieguo r, double? wa, double? tian)
        {
            // For example, cut 30 and fill 20 give a cut balance of 10 and a fill balance of 0.
            // Both callers pass a fill value whenever the cut value is non-null.
            r.wafang_jieyu = wa == null ? null : Math.Max(0, wa.Value - tian.Value);
            r.tianfang_jieyu = wa == null ? null : Math.Max(0, tian.Value - wa.Value);
            r.wafang_label = wa?.ToString("0.00");
            r.tianfang_label = tian?.ToString("0.00");
            r.watu_label = r.watu?.ToString("0.00");
            r.washi_label = r.washi?.ToString("0.00");
            r.tiantu_label = r.tiantu?.ToString("0.00");
            r.tianshi_label = r.tianshi?.ToString("0.00");
            r.wafang_jieyu_label = r.wafang_jieyu?.ToString("0.00");
            r.tianfang_jieyu_label = r.tianfang_jieyu?.ToString("0.00");
        }

        // 0为挖方，1为填方
        private static int bian(double h)
        {
            // A height of exactly zero counts as fill.
            return h < 0 ? 0 : 1;
        }

        private static bool tong(double x, double y)
        {
            return bian(x) == bian(y);
        }

        // 角点i到它与异号邻点j之间零点的距离
        private static double ling(double a, double hi, double hj)
        {
            // For example, a=10, hi=-1 and hj=3 give 10·1/4 = 2.5 from corner i. Because the two
            // corners are on opposite sides, one of them is negative, so the divisor is never
            // zero.
            return a * Math.Abs(hi) / (Math.Abs(hi) + Math.Abs(hj));
        }
    }
}
