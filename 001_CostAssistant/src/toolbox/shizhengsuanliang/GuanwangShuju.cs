using costassistant.model;
using System.Collections.Generic;

namespace costassistant.toolbox.shizhengsuanliang
{
    /// <summary>
    /// 管网工程量的管径表, one row for each diameter of the Guanjing enum.
    ///
    /// Bihou, 管壁厚 (mm): GB/T 11836-2009《混凝土和钢筋混凝土排水管》, 钢筋混凝土管 (Ⅰ、Ⅱ、Ⅲ级 the same
    /// thickness) and 混凝土管 Ⅰ级、Ⅱ级; 铸铁管: GB/T 13295-2008 球墨铸铁管 K9 级, e = 9 × (0.5 + 0.001 DN),
    /// at least 6.0. 焊接钢管 and 镀锌钢管: GB/T 3091-2015《低压流体输送用焊接钢管》, whose table of 公称口径
    /// names the outside diameter (DN100 114.3, DN150 168.3 mm); from DN200 its pipes take the outside
    /// diameter of GB/T 21835《焊接钢管尺寸及单位长度重量》, its 大外径 series (the A series of the DN tables,
    /// DN200 219.1 to DN2000 2032 mm). Plastic pipes are named by their nominal outside diameter dn; the pipe of a DN is the
    /// smallest dn not below it: UPVC塑料排水管 GB/T 20221-2006《无压埋地排污、排水用硬聚氯乙烯(PVC-U)管材》,
    /// PE给水管 GB/T 13663.2《给水用聚乙烯(PE)管道系统 第2部分：管材》 (taken up to dn1000), HDPE塑料排水管
    /// GB/T 19472.1-2004《埋地用聚乙烯(PE)结构壁管道系统 第1部分：聚乙烯双壁波纹管材》, its 外径系列. Where the
    /// standard names the outside diameter, the wall is the one that makes Dw = D + 2t that diameter.
    /// null: the standard has no such diameter. 预应力砼管 (GB/T 5696) are not tabled (their results stay
    /// empty).
    ///
    /// C (m³/m) and A (m²/m): 每米管道基础工程量 for the foundation sections of 国家建筑标准设计图集 04S516
    /// 《混凝土排水管道基础及接口》 (砂石基础, 混凝土基础, 360° 满包), worked for each support angle α:
    ///   Dw = D + 2t (t of the 钢筋混凝土管, else of the Ⅱ级混凝土管), base width B = Dw + 2a,
    ///   seat height h = Dw/2 × (1 − cos(α/2)),
    ///   volume = B × (C1 + h) − the pipe below h, Dw²/8 × (α − sin α),
    ///   混凝土基础模板 = 2 × (C1 + h) (both sides), 满包 360° 模板 = 2 × (2 C1 + Dw);
    ///   混凝土基础 a = C1 = 100 mm (D ≤ 600), 150 (D700–1200), 200 (D1350–2000), 250 (D ≥ 2200);
    ///   砂石基础 the same a, C1 = 150 mm (Dw ≤ 1000), 200 (Dw > 1000), GB 50268-2008: 150–200 under
    ///   rigid pipes (jichuA and jichuC1, which GuanwangJisuan also takes for the trench).
    /// The 360° 满包 is the 180° seat mirrored above the pipe's centre, so its concrete is 2 × tongji180.
    /// </summary>
    static class GuanwangShuju
    {
        // C: 管径, 砂石基础 90° 120° 150° 180°, 混凝土基础 90° 120° 150° 180° (m³/m)
        public static readonly List<JichuTiji> C = new List<JichuTiji>
        {
            c("DN100", 0.059, 0.062, 0.066, 0.070, 0.041, 0.045, 0.048, 0.052),
            c("DN150", 0.069, 0.074, 0.079, 0.084, 0.049, 0.054, 0.059, 0.064),
            c("DN200", 0.082, 0.089, 0.095, 0.102, 0.059, 0.066, 0.072, 0.079),
            c("DN250", 0.094, 0.103, 0.111, 0.120, 0.068, 0.077, 0.086, 0.094),
            c("DN300", 0.104, 0.115, 0.124, 0.134, 0.076, 0.087, 0.096, 0.106),
            c("DN350", 0.123, 0.137, 0.149, 0.161, 0.091, 0.105, 0.117, 0.129),
            c("DN400", 0.133, 0.148, 0.162, 0.175, 0.099, 0.114, 0.128, 0.141),
            c("DN450", 0.151, 0.169, 0.185, 0.200, 0.114, 0.132, 0.148, 0.162),
            c("DN500", 0.165, 0.185, 0.203, 0.219, 0.125, 0.145, 0.163, 0.179),
            c("DN600", 0.198, 0.224, 0.246, 0.266, 0.152, 0.178, 0.200, 0.220),
            c("DN700", 0.261, 0.302, 0.339, 0.373, 0.261, 0.302, 0.339, 0.373),
            c("DN800", 0.300, 0.350, 0.393, 0.432, 0.300, 0.350, 0.393, 0.432),
            c("DN900", 0.411, 0.470, 0.520, 0.563, 0.342, 0.401, 0.451, 0.494),
            c("DN1000", 0.461, 0.529, 0.586, 0.635, 0.386, 0.454, 0.511, 0.560),
            c("DN1100", 0.513, 0.591, 0.655, 0.709, 0.432, 0.510, 0.574, 0.628),
            c("DN1200", 0.567, 0.656, 0.728, 0.786, 0.480, 0.569, 0.641, 0.699),
            c("DN1350", 0.696, 0.819, 0.922, 1.010, 0.696, 0.819, 0.922, 1.010),
            c("DN1400", 0.726, 0.856, 0.964, 1.055, 0.726, 0.856, 0.964, 1.055),
            c("DN1500", 0.789, 0.933, 1.050, 1.148, 0.789, 0.933, 1.050, 1.148),
            c("DN1600", 0.853, 1.012, 1.139, 1.244, 0.853, 1.012, 1.139, 1.244),
            c("DN1650", 0.886, 1.052, 1.184, 1.293, 0.886, 1.052, 1.184, 1.293),
            c("DN1800", 0.989, 1.178, 1.326, 1.445, 0.989, 1.178, 1.326, 1.445),
            c("DN2000", 1.133, 1.356, 1.525, 1.658, 1.133, 1.356, 1.525, 1.658),
            c("DN2200", 1.345, 1.630, 1.855, 2.036, 1.502, 1.787, 2.012, 2.193),
            c("DN2400", 1.496, 1.818, 2.068, 2.265, 1.664, 1.986, 2.236, 2.433),
            c("DN2600", 1.647, 2.007, 2.280, 2.493, 1.825, 2.185, 2.459, 2.671),
            c("DN2800", 1.827, 2.233, 2.535, 2.765, 2.018, 2.423, 2.725, 2.956),
            c("DN3000", 2.016, 2.469, 2.802, 3.050, 2.219, 2.672, 3.004, 3.252),
        };

        // A: 管径, 混凝土基础模板 90° 120° 150° 180°, 满包 360° 模板 (m²/m)
        public static readonly List<JichuMuban> A = new List<JichuMuban>
        {
            a("DN100", 0.244, 0.275, 0.311, 0.350, 0.700),
            a("DN150", 0.259, 0.300, 0.348, 0.400, 0.800),
            a("DN200", 0.276, 0.330, 0.393, 0.460, 0.920),
            a("DN250", 0.293, 0.358, 0.434, 0.516, 1.032),
            a("DN300", 0.305, 0.380, 0.467, 0.560, 1.120),
            a("DN350", 0.329, 0.420, 0.526, 0.640, 1.280),
            a("DN400", 0.341, 0.440, 0.556, 0.680, 1.360),
            a("DN450", 0.361, 0.475, 0.608, 0.750, 1.500),
            a("DN500", 0.376, 0.500, 0.645, 0.800, 1.600),
            a("DN600", 0.411, 0.560, 0.734, 0.920, 1.840),
            a("DN700", 0.546, 0.720, 0.923, 1.140, 2.280),
            a("DN800", 0.581, 0.780, 1.012, 1.260, 2.520),
            a("DN900", 0.616, 0.840, 1.100, 1.380, 2.760),
            a("DN1000", 0.651, 0.900, 1.189, 1.500, 3.000),
            a("DN1100", 0.687, 0.960, 1.278, 1.620, 3.240),
            a("DN1200", 0.722, 1.020, 1.367, 1.740, 3.480),
            a("DN1350", 0.874, 1.210, 1.601, 2.020, 4.040),
            a("DN1400", 0.892, 1.240, 1.645, 2.080, 4.160),
            a("DN1500", 0.927, 1.300, 1.734, 2.200, 4.400),
            a("DN1600", 0.962, 1.360, 1.823, 2.320, 4.640),
            a("DN1650", 0.980, 1.390, 1.868, 2.380, 4.760),
            a("DN1800", 1.033, 1.480, 2.001, 2.560, 5.120),
            a("DN2000", 1.103, 1.600, 2.179, 2.800, 5.600),
            a("DN2200", 1.273, 1.820, 2.457, 3.140, 6.280),
            a("DN2400", 1.338, 1.930, 2.620, 3.360, 6.720),
            a("DN2600", 1.399, 2.035, 2.775, 3.570, 7.140),
            a("DN2800", 1.469, 2.155, 2.953, 3.810, 7.620),
            a("DN3000", 1.540, 2.275, 3.131, 4.050, 8.100),
        };

        // dn (mm) of GB/T 20221, GB/T 13663.2 and the 外径系列 of GB/T 19472.1
        private static readonly int[] UPVC = { 110, 125, 160, 200, 250, 315, 355, 400, 450, 500, 630, 710, 800, 900, 1000 };
        private static readonly int[] PE = { 110, 125, 140, 160, 180, 200, 225, 250, 280, 315, 355, 400, 450, 500, 560, 630, 710, 800, 900, 1000 };
        private static readonly int[] HDPE = { 110, 125, 160, 200, 250, 315, 400, 500, 630, 800, 1000, 1200 };

        // Bihou: 管径, 钢筋砼管 (Ⅰ、Ⅱ、Ⅲ级), Ⅰ级砼管, Ⅱ级砼管, 铸铁管 (mm), GB/T 3091 / GB/T 21835 外径 of 焊接钢管 and 镀锌钢管
        public static readonly List<Bihou> Bihou = new List<Bihou>
        {
            b("DN100", null, 19, 25, 6, 114.3),
            b("DN150", null, 19, 25, 6, 168.3),
            b("DN200", 30, 22, 27, 6.3, 219.1),
            b("DN250", null, 25, 33, 6.8, 273),
            b("DN300", 30, 30, 40, 7.2, 323.9),
            b("DN350", null, 35, 45, 7.7, 355.6),
            b("DN400", 40, 40, 47, 8.1, 406.4),
            b("DN450", null, 45, 50, 8.6, 457),
            b("DN500", 50, 50, 55, 9, 508),
            b("DN600", 60, 60, 65, 9.9, 610),
            b("DN700", 70, null, null, 10.8, 711),
            b("DN800", 80, null, null, 11.7, 813),
            b("DN900", 90, null, null, 12.6, 914),
            b("DN1000", 100, null, null, 13.5, 1016),
            b("DN1100", 110, null, null, 14.4),
            b("DN1200", 120, null, null, 15.3, 1219),
            b("DN1350", 135, null, null, null),
            b("DN1400", 140, null, null, 17.1, 1422),
            b("DN1500", 150, null, null, 18),
            b("DN1600", 160, null, null, 18.9, 1626),
            b("DN1650", 165, null, null, null),
            b("DN1800", 180, null, null, 20.7, 1829),
            b("DN2000", 200, null, null, 22.5, 2032),
            b("DN2200", 220, null, null, 24.3),
            b("DN2400", 230, null, null, 26.1),
            b("DN2600", 235, null, null, 27.9),
            b("DN2800", 255, null, null, null),
            b("DN3000", 275, null, null, null),
        };

        /// <summary>
        /// a (m), the foundation's width beyond the pipe on each side (B = Dw + 2a) of 砂石基础 and
        /// 混凝土基础 alike, by the inner diameter D (m).
        /// </summary>
        public static double jichuA(double D)
        {
            return D <= 0.6 ? 0.1 : D <= 1.2 ? 0.15 : D <= 2.0 ? 0.2 : 0.25;
        }

        /// <summary>
        /// C1 (m), the foundation's thickness under the pipe: 砂石基础 by Dw, 混凝土基础 and 满包360 equal to a.
        /// </summary>
        public static double jichuC1(string jichuleixing, double D, double? Dw)
        {
            return jichuleixing.StartsWith("砂石") ? (Dw <= 1.0 ? 0.15 : 0.2) : jichuA(D);
        }

        private static JichuTiji c(string guanjing, double s90, double s120, double s150, double s180, double t90, double t120, double t150, double t180)
        {
            return new JichuTiji { guanjing = guanjing, shashi90 = s90, shashi120 = s120, shashi150 = s150, shashi180 = s180, tongji90 = t90, tongji120 = t120, tongji150 = t150, tongji180 = t180 };
        }

        private static JichuMuban a(string guanjing, double t90, double t120, double t150, double t180, double manbao360)
        {
            return new JichuMuban { guanjing = guanjing, tongji90 = t90, tongji120 = t120, tongji150 = t150, tongji180 = t180, manbao360 = manbao360 };
        }

        private static Bihou b(string guanjing, double? gangtong, double? itong, double? iitong, double? zhutieguan, double? gangguanDw = null)
        {
            int D = int.Parse(guanjing.Substring(2));
            return new Bihou { guanjing = guanjing, Igangtong = gangtong, IIgangtong = gangtong, IIIgangtong = gangtong, Itong = itong, IItong = iitong, zhutieguan = zhutieguan,
                UPVC = waijing(D, UPVC), PE = waijing(D, PE), HDPE = waijing(D, HDPE), hanjiegangguan = (gangguanDw - D) / 2, duxingangguan = (gangguanDw - D) / 2 };
        }

        /// <summary>The wall (mm) that makes Dw the smallest dn not below D; null above the largest.</summary>
        private static double? waijing(int D, int[] dn)
        {
            foreach (int d in dn)
            {
                if (d >= D)
                    return (d - D) / 2.0;
            }
            return null;
        }
    }
}
