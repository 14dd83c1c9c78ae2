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
        Assert.ThrowsAny<Exception>(() => EvaluateStringExpression.Eval(formula));
    }

    // DN300 Ⅱ级钢筋砼管: t 30, Dw 0.36; cover 1.0 → H 1.36; working face 0.4, slope 1:0.5.
    // Per metre: 清单挖土 0.36 × 1.36 = 0.4896, 定额挖土 (0.36 + 0.8 + 0.68) × 1.36 = 2.5024,
    // pipe π/4 × 0.36² = 0.10179, road 1.16 + 1.36 = 2.52. Rows of DN300: C.shashi120 0.115,
    // C.tongji180 0.106, A.tongji180 0.560, A.manbao360 1.120.
    [Theory]
    [InlineData("砂石120", 0, 40, 4.6, 0, 0, 10.9125)]          // 19.584 − 4.0715 − 4.6
    [InlineData("砼基180", 0, 40, 0, 4.24, 22.4, 11.2725)]      // 19.584 − 4.0715 − 4.24
    [InlineData("土弧120", 0.75, 50, 0, 0, 0, 19.3906)]         // 40 × √(1 + 0.75²) = 50; 24.48 − 5.0894
    [InlineData("满包360", 0, 40, 0, 8.48, 44.8, 7.0325)]       // 2 × 0.106 × 40; 19.584 − 4.0715 − 8.48
    public void SegmentOfEachFoundationFamily(string jichu, double podu, double L, double shashi, double tongji, double muban, double tiantu)
    {
        var g = new Guandaojisuan
        {
            guanjing = "DN300", guancai = "Ⅱ级钢筋砼管", jichuleixing = jichu, pingmianjuli = 40, podu = podu,
            guandingfutu = 1.0, gongzuomiankuan = 0.4, goucaokaiwapodu = 0.5,
            ispolu = "是", isneibifangfu = "是", iswaibifangfu = "是", isdaohongguohe = "是", iswaibibaowen = "否",
        };
        GuanwangJisuan.jisuan(g);
        Assert.Equal(L, g.guanchang.Value, 1e-6);
        Assert.Equal(1.36, g.futushendu.Value, 1e-6);
        Assert.Equal(shashi, g.shashi.Value, 1e-6);
        Assert.Equal(tongji, g.tongji.Value, 1e-6);
        Assert.Equal(muban, g.muban.Value, 1e-6);
        Assert.Equal(0.4896 * L, g.watu_qingdan.Value, 1e-6);
        Assert.Equal(2.5024 * L, g.watu_dinge.Value, 1e-6);
        Assert.Equal(tiantu, g.tiantu_qingdan.Value, 1e-3);
        Assert.Equal(2.52 * L, g.poluhuifu.Value, 1e-6);
        Assert.Equal(Math.PI * 0.36 * L, g.waibifangfu.Value, 1e-6);
        Assert.Equal(Math.PI * 0.3 * L, g.neibifangfu.Value, 1e-6);
        Assert.Equal(0, g.waibibaowen);
        Assert.Equal(L, g.jiaqiao);
    }
}
