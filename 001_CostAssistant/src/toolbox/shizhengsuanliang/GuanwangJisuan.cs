using costassistant.model;
using System;

namespace costassistant.toolbox.shizhengsuanliang
{
    /// <summary>
    /// 管网工程量: the outputs of one segment (Guandaojisuan) from its inputs and the rows of GuanwangShuju.
    /// Lengths in m; 管径 "DN300" is the inner diameter D in mm; 坡度 i as a ratio (0.003); 沟槽开挖坡度 k of 1:k.
    ///   管长 L = 平面距离 × √(1 + i²); 管外径 Dw = D + 2 × 壁厚.
    ///   With a foundation (砂石, 砼基, 满包360) the trench reaches its bottom: 沟槽深 H = 管顶覆土 + Dw + C1
    ///   and its bottom width is the foundation's B = Dw + 2a (C1 and a of GuanwangShuju); 土弧 has no
    ///   foundation: H = 管顶覆土 + Dw, B = Dw.
    ///   砂石 = C.shashiα × L; 砼基 = C.tongjiα × L; 满包360 = 2 × C.tongji180 × L; 模板 = A × L.
    ///   挖土(清单, GB 50857-2013: the foundation's bottom area × the depth) = B × H × L;
    ///   挖土(定额, working face c each side, side slope 1:k) = (B + 2c + kH) × H × L;
    ///   填土 = 挖土 − the pipe (π Dw²/4 × L) − 砂石 − 砼基.
    ///   顶管 (no trench): 挖土 = π Dw²/4 × L, 填土 and 破路 0; 土弧 has no foundation material.
    ///   With "是": 外壁保温、外壁防腐 π Dw L, 内壁防腐 π D L, 破路恢复 the trench's top width (B + 2c + 2kH) × L,
    ///   架桥 (架桥 or 倒虹过河) L; otherwise 0.
    /// An empty input, or a 管材 without a tabled wall thickness, leaves the results built from it empty;
    /// an unknown 管径 or 基础类型 leaves all empty.
    /// </summary>
    public static class GuanwangJisuan
    {
        public static void jisuan(Guandaojisuan g)
        {
            string lx = g.jichuleixing ?? "";
            string jiao = lx.Length > 2 ? lx.Substring(2) : "";
            JichuTiji c = GuanwangShuju.C.Find(x => x.guanjing == g.guanjing);
            JichuMuban a = GuanwangShuju.A.Find(x => x.guanjing == g.guanjing);
            Bihou b = GuanwangShuju.Bihou.Find(x => x.guanjing == g.guanjing);
            bool jichu = lx.StartsWith("砂石") || lx.StartsWith("砼基") || lx == "满包360";
            bool dingguan = lx == "顶管";
            bool known = jichu || lx.StartsWith("土弧") || dingguan;

            double? L = null, D = null, Dw = null, H = null, B = null;
            double? shashi = null, tongji = null, muban = null;
            if (c != null && known)
            {
                L = g.podu.HasValue ? g.pingmianjuli * Math.Sqrt(1 + g.podu.Value * g.podu.Value) : null;
                D = int.Parse(g.guanjing.Substring(2)) / 1000.0;
                Dw = D + 2 * bihou(b, g.guancai) / 1000;
                H = g.guandingfutu + Dw + (jichu ? GuanwangShuju.jichuC1(lx, D.Value, Dw) : 0);
                B = Dw + (jichu ? 2 * GuanwangShuju.jichuA(D.Value) : 0);
                shashi = (lx.StartsWith("砂石") ? jiaodu(jiao, c.shashi90, c.shashi120, c.shashi150, c.shashi180) : 0) * L;
                tongji = (lx.StartsWith("砼基") ? jiaodu(jiao, c.tongji90, c.tongji120, c.tongji150, c.tongji180)
                    : lx == "满包360" ? 2 * c.tongji180 : 0) * L;
                muban = (lx.StartsWith("砼基") ? jiaodu(jiao, a.tongji90, a.tongji120, a.tongji150, a.tongji180)
                    : lx == "满包360" ? a.manbao360 : 0) * L;
            }
            double? guan = Math.PI * Dw * Dw / 4 * L;
            double? dibu = B + 2 * g.gongzuomiankuan;

            g.guanchang = L;
            g.futushendu = H;
            g.shashi = shashi;
            g.tongji = tongji;
            g.muban = muban;
            g.watu_qingdan = dingguan ? guan : B * H * L;
            g.watu_dinge = dingguan ? guan : (dibu + g.goucaokaiwapodu * H) * H * L;
            // 0 * guan: 0, or empty while the pipe is
            g.tiantu_qingdan = dingguan ? 0 * guan : g.watu_qingdan - guan - shashi - tongji;
            g.tiantu_dinge = dingguan ? 0 * guan : g.watu_dinge - guan - shashi - tongji;
            g.waibibaowen = shi(g.iswaibibaowen) * Math.PI * Dw * L;
            g.waibifangfu = shi(g.iswaibifangfu) * Math.PI * Dw * L;
            g.neibifangfu = shi(g.isneibifangfu) * Math.PI * D * L;
            g.poluhuifu = (dingguan ? 0 : shi(g.ispolu)) * (dibu + 2 * g.goucaokaiwapodu * H) * L;
            g.jiaqiao = Math.Max(shi(g.isjiaqiao), shi(g.isdaohongguohe)) * L;
        }

        /// <summary>"是" counts as yes, any other text as no.</summary>
        private static double shi(string flag)
        {
            return flag == "是" ? 1 : 0;
        }

        private static double? jiaodu(string jiao, double? v90, double? v120, double? v150, double? v180)
        {
            return jiao == "90" ? v90 : jiao == "120" ? v120 : jiao == "150" ? v150 : jiao == "180" ? v180 : null;
        }

        /// <summary>The wall thickness (mm) of the material, a Guancai name; null when not tabled.</summary>
        private static double? bihou(Bihou b, string guancai)
        {
            switch (guancai)
            {
                case "Ⅰ级钢筋砼管": return b.Igangtong;
                case "Ⅱ级钢筋砼管": return b.IIgangtong;
                case "Ⅲ级钢筋砼管": return b.IIIgangtong;
                case "Ⅰ级砼管": return b.Itong;
                case "Ⅱ级砼管": return b.IItong;
                case "Ⅰ级预应力砼管": return b.Iyutong;
                case "Ⅱ级预应力砼管": return b.IIyutong;
                case "Ⅲ级预应力砼管": return b.IIIyutong;
                case "HDPE塑料排水管": return b.HDPE;
                case "UPVC塑料排水管": return b.UPVC;
                case "PE给水管": return b.PE;
                case "铸铁管": return b.zhutieguan;
                case "焊接钢管": return b.hanjiegangguan;
                case "镀锌钢管": return b.duxingangguan;
                default: return null;
            }
        }
    }
}
