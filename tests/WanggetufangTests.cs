using costassistant.model;
using costassistant.toolbox.wanggetufang;
using Xunit;

public class WanggetufangTests
{
    // a = 10 m; H = 设计 - 自然, corners in turn round the square; volumes worked by hand.
    [Theory]
    [InlineData(-1, -2, -3, -2, 200, 0)]          // all cut: 100/4 * 8
    [InlineData(0, -1, -2, -1, 100, 0)]           // a zero corner with three cut is still the square
    [InlineData(1, 2, -1, -3, 54.16667, 34.375)]  // two and two: fill 10/8*(2.5+6.667)*3, cut 10/8*(3.333+7.5)*4
    [InlineData(2, -2, -3, -6, 206.25, 4.16667)]  // one against three: 2.5*5*2/6, (100-6.25)*11/5
    public void TufangFollowsTheSquareGridFigures(double h1, double h2, double h3, double h4, double wafang, double tianfang)
    {
        double[] v = WanggetufangJisuan.tufang(10, new[] { h1, h2, h3, h4 });
        Assert.Equal(wafang, v[0], 4);
        Assert.Equal(tianfang, v[1], 4);
    }

    [Fact]
    public void RowsSplitBySoilAndRockAndTheTotalOffsetsCutAgainstFill()
    {
        var cut = new WanggetufangJiSuanJieguo { A = 10, tufangRatio = 60, H1_ziran = 5, H2_ziran = 5, H3_ziran = 5, H4_ziran = 5,
            H1_sheji = 4, H2_sheji = 3, H3_sheji = 2, H4_sheji = 3 };
        var fill = new WanggetufangJiSuanJieguo { A = 10, H1_ziran = 0, H2_ziran = 0, H3_ziran = 0, H4_ziran = 0,
            H1_sheji = 1, H2_sheji = 1, H3_sheji = 1, H4_sheji = 1 };
        WanggetufangJisuan.jisuan(cut);
        WanggetufangJisuan.jisuan(fill);
        Assert.Equal((-3, 120, 80, 200, "40%"), (cut.H3, cut.watu, cut.washi, cut.wafang_jieyu, cut.shifangRatio_label));
        Assert.Equal((100, 0, "100.00"), (fill.tiantu, fill.tianshi, fill.tianfang_label));
        var he = WanggetufangJisuan.heji(new[] { cut, fill, new WanggetufangJiSuanJieguo { A = 10 } });
        Assert.Equal((120, 80, 100, 100, 0), (he.watu, he.washi, he.tiantu, he.wafang_jieyu, he.tianfang_jieyu));
    }
}
