/*
 * Checks two fee calculations. The first is the design-fee lookup, which interpolates along a
 * table of points. The second is the consulting fee and report, which add up a charge for each
 * cost band. A last test checks that every province's rate table has the expected shape.
 */
using costassistant.dataManagement.feeStandard;
using Xunit;

public class FeeStandardTests
{
    [Theory]
    [InlineData(500, 20.9)]          // a table point
    [InlineData(75, 3.8)]            // between (50, 2.7) and (100, 4.9)
    [InlineData(25, 1.35)]           // below 50: the line from the origin
    [InlineData(1500000, 26871.15)]  // between (1000000, 18793.4) and (2000000, 34948.9)
    [InlineData(2000001, 20780.01039)] // above 2000000: the flat rate 1.039 %
    public void GetJijiaInterpolatesTheDesignFeeTable(double amount, double expected)
    {
        // The final argument rounds both values to six decimals. For 75, which lies halfway
        // between 50 and 100, the expected value is 2.7 + 0.5 × (4.9 − 2.7) = 3.8.
        Assert.Equal(expected, new GongchengshejiZhixianneicha().getJijia(amount), 6);
    }

    /// <summary>
    /// Band rates, lowest band first. The cases below put the first two bands at 0–500 and
    /// 500–1000.
    /// </summary>
    static readonly double[] rates = { 0.0017, 0.0015, 0.0012, 0.0009, 0.0008 };

    [Theory]
    [InlineData(0, 0)]
    [InlineData(500, 0.85)]     // the upper bound of a band belongs to it
    [InlineData(1200, 1.84)]    // 500 × .0017 + 500 × .0015 + 200 × .0012
    [InlineData(12000, 12.5)]   // every band, the last one open
    public void ZaojiazixunShoufeiAddsTheBandsUpToTheCost(double value, double expected)
    {
        Assert.Equal(expected, ZaojiazixunShoufei.Shoufei(rates, value), 6);
    }

    [Fact]
    public void ZaojiazixunReportEndsAtTheCostAndTotals()
    {
        string baogao = ZaojiazixunShoufei.Baogao("1.1 建筑、市政、园林", "1200", rates, 1200);
        Assert.Contains("1000----1200:    200 × 0.0012 = 0.24", baogao);
        Assert.Contains("各项结果累计为：1.84（万元）", baogao);
    }

    [Fact]
    public void EveryProvinceHasFiveRatesForEachServiceType()
    {
        foreach (var table in ZaojiazixunShoufei.Shengfen.Values)
        {
            Assert.Equal(ZaojiazixunShoufei.Leixing.Length, table.Feilv.Length);
            // Each row must hold five rates, as many as the rates array above.
            Assert.All(table.Feilv, row => Assert.Equal(5, row.Length));
        }
    }
}
