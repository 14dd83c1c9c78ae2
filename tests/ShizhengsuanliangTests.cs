/*
 * Tests two parts of the municipal quantity toolbox: EvaluateStringExpression.Eval, which works an
 * arithmetic formula and throws on a bad one, and GuanwangJisuan.jisuan, which fills a
 * Guandaojisuan pipe segment with its length, cover depth, foundation materials, earthwork, road
 * reinstatement and coating areas. The pipe cases share one DN300 segment and vary only the
 * material, foundation and slope, so each expected figure can be traced from the per-metre
 * formulas in the comment above the theory.
 */
using costassistant.model;
using costassistant.toolbox.shizhengsuanliang;
using costassistant.tools;
using System;
using Xunit;

public class ShizhengsuanliangTests
{
    [Theory]
    [InlineData("2+3*4", "14")]          // * before +
    [InlineData("(2+3)*4", "20")]
    [InlineData("1.5*2-0.25", "2.75")]
    [InlineData("3.3*3", "9.9")]         // decimal, no binary rounding
    [InlineData("-(1+1)/4", "-0.5")]
    public void EvalWorksTheFormula(string formula, string quantity)
    {
        // Invariant culture fixes the decimal point; "9.9" for 3.3*3 shows the work is done in
        // decimal, since a double product would print as 9.899999999999999.
        Assert.Equal(quantity, EvaluateStringExpression.Eval(formula).ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    [Theory]
    [InlineData("2+a")]
    [InlineData("(1+2")]
    [InlineData("1+")]
    [InlineData("2**3")]
    [InlineData("1/0")]
    public void EvalThrowsOnABadFormula(string formula)
    {
        // ThrowsAny accepts any exception type, so a parse failure and a division by zero both
        // pass without the test fixing which exception Eval raises.
        Assert.ThrowsAny<Exception>(() => EvaluateStringExpression.Eval(formula));
    }

    // DN300, cover 1.0, working face 0.4, slope 1:0.5, 平面距离 40. Ⅱ级钢筋砼管: t 30, Dw 0.36; UPVC: dn315, Dw 0.315.
    // With a foundation a = 0.1 (B = Dw + 0.2) and C1 = 0.15 (砂石) or 0.1 (砼基, 满包), H = 1.0 + Dw + C1;
    // 土弧: B = Dw, H = 1.36. Per metre: 清单挖土 B × H, 定额挖土 (B + 0.8 + 0.5H) × H, road B + 0.8 + H.
    // Pipe π/4 × 0.36² × 40 = 4.0715. Rows of DN300: C.shashi120 0.115, C.tongji180 0.106, A.tongji180 0.560,
    // A.manbao360 1.120.
    [Theory]
    [InlineData("Ⅱ级钢筋砼管", "砂石120", 0, 40, 0.36, 1.51, 0.8456, 3.19365, 2.87, 4.6, 0, 0, 25.1525)]        // 33.824 − 4.0715 − 4.6
    [InlineData("Ⅱ级钢筋砼管", "砼基180", 0, 40, 0.36, 1.46, 0.8176, 3.0514, 2.82, 0, 4.24, 22.4, 24.3925)]     // 32.704 − 4.0715 − 4.24
    [InlineData("Ⅱ级钢筋砼管", "土弧120", 0.75, 50, 0.36, 1.36, 0.4896, 2.5024, 2.52, 0, 0, 0, 19.3906)]         // 40 × √(1 + 0.75²) = 50; 24.48 − 5.0894
    [InlineData("Ⅱ级钢筋砼管", "满包360", 0, 40, 0.36, 1.46, 0.8176, 3.0514, 2.82, 0, 8.48, 44.8, 20.1525)]      // 2 × 0.106 × 40; 32.704 − 4.0715 − 8.48
    [InlineData("UPVC塑料排水管", "砂石120", 0, 40, 0.315, 1.465, 0.754475, 2.9995875, 2.78, 4.6, 0, 0, 22.4618)] // 30.179 − 3.1172 − 4.6
    public void SegmentOfEachFoundationFamily(string guancai, string jichu, double podu, double L, double Dw, double H,
        double qingdan, double dinge, double road, double shashi, double tongji, double muban, double tiantu)
    {
        // Only jichuleixing, guancai and podu change between cases; each flag set to 是 leads to a
        // filled result checked below, and iswaibibaowen set to 否 leads to waibibaowen 0.
        var g = new Guandaojisuan
        {
            guanjing = "DN300", guancai = guancai, jichuleixing = jichu, pingmianjuli = 40, podu = podu,
            guandingfutu = 1.0, gongzuomiankuan = 0.4, goucaokaiwapodu = 0.5,
            ispolu = "是", isneibifangfu = "是", iswaibifangfu = "是", isdaohongguohe = "是", iswaibibaowen = "否",
        };
        GuanwangJisuan.jisuan(g);
        // guanchang follows the slope: 40 with podu 0.75 gives 40 × √(1 + 0.5625) = 50, and with
        // podu 0 it stays 40.
        Assert.Equal(L, g.guanchang.Value, 1e-6);
        Assert.Equal(H, g.futushendu.Value, 1e-6);
        Assert.Equal(shashi, g.shashi.Value, 1e-6);
        Assert.Equal(tongji, g.tongji.Value, 1e-6);
        Assert.Equal(muban, g.muban.Value, 1e-6);
        // Per-metre figures are scaled by L: for 砂石120 on the concrete pipe H = 1.0 + 0.36 + 0.15
        // = 1.51 and B = 0.56, so 清单 is 0.8456 × 40 and 定额 is (0.56 + 0.8 + 0.755) × 1.51 =
        // 3.19365 per metre.
        Assert.Equal(qingdan * L, g.watu_qingdan.Value, 1e-6);
        Assert.Equal(dinge * L, g.watu_dinge.Value, 1e-6);
        // Backfill is 清单 earthwork less the pipe and foundation volumes, e.g. 33.824 − 4.0715 −
        // 4.6 = 25.1525; the looser tolerance fits the rounded pipe volume.
        Assert.Equal(tiantu, g.tiantu_qingdan.Value, 1e-3);
        Assert.Equal(road * L, g.poluhuifu.Value, 1e-6);
        // Outer coating uses the outer diameter Dw and inner coating the 0.3 m of DN300, each
        // times π and L.
        Assert.Equal(Math.PI * Dw * L, g.waibifangfu.Value, 1e-6);
        Assert.Equal(Math.PI * 0.3 * L, g.neibifangfu.Value, 1e-6);
        Assert.Equal(0, g.waibibaowen);
        Assert.Equal(L, g.jiaqiao);
    }
}
