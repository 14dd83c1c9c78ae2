/*
 * Checks the steel-structure quantity routine through a helper that fills one row and runs
 * GangjiegouSuanliang.jisuan on it in place. Standard shapes are looked up by size, round tubes
 * are worked by formula, the weight-typed entry keeps what was entered, and sizes the routine
 * cannot read clear both results.
 */
using costassistant.model;
using costassistant.toolbox.gangjiegousuanliang;
using Xunit;

public class GangjiegouTests
{
    static GangJieGouJiSuan Row(GangType type, string size, double? length = 6, double? count = 2)
    {
        // heavy and area start at 99 so that each test can tell whether jisuan overwrote, kept or
        // cleared them.
        var row = new GangJieGouJiSuan { type = type, size = size, length = length, count = count, heavy = 99, area = 99 };
        GangjiegouSuanliang.jisuan(row);
        return row;
    }

    // GB/T 706: I20a 27.9 kg/m, 0.742 m2/m; [20a 22.6 kg/m, 0.654 m2/m; 6 m × 2
    [Theory]
    [InlineData(GangType.工字钢, "I20a", 334.8, 8.904)]
    [InlineData(GangType.槽钢, "[20A", 271.2, 7.848)]
    public void TableTypeTakesItsRowOfTheStandard(GangType type, string size, double heavy, double area)
    {
        var row = Row(type, size);
        // 27.9 kg/m × 6 m × 2 = 334.8 kg and 0.742 × 12 = 8.904 m2; the channel gives 22.6 × 12 =
        // 271.2 and 0.654 × 12 = 7.848.
        Assert.Equal(heavy, row.heavy.Value, 3);
        Assert.Equal(area, row.area.Value, 3);
    }

    [Fact]
    public void RoundTubeByFormula()
    {
        // Φ89×4, 10 m × 3: 7.85·π·(89-4)·4/1000 = 8.3849 kg/m, π·0.089 = 0.27960 m2/m
        var row = Row(GangType.圆管, "Φ89×4", 10, 3);
        // 8.3849 kg/m × 10 m × 3 = 251.55 kg and 0.2796 × 30 = 8.388 m2, checked to two and three
        // decimals.
        Assert.Equal(251.55, row.heavy.Value, 2);
        Assert.Equal(8.388, row.area.Value, 3);
    }

    [Fact]
    public void WeightTypedInIsKept()
    {
        var row = Row(GangType.钢材按重量计, null);
        // The 99s set by Row come back unchanged, so for this type jisuan neither computes nor
        // clears heavy and area.
        Assert.Equal(99, row.heavy);
        Assert.Equal(99, row.area);
    }

    [Theory]
    [InlineData(GangType.工字钢, "I21")]
    [InlineData(GangType.圆管, "Φ89")]
    [InlineData(GangType.角钢, "L50×5×")]
    [InlineData(GangType.其他非钢材构件, "20")]
    public void UnreadableSizeLeavesHeavyAndAreaEmpty(GangType type, string size)
    {
        // Each size is one the routine cannot turn into a weight: I21 is expected to find no row,
        // Φ89 has no wall thickness, and L50×5× ends without its last figure.
        var row = Row(type, size);
        Assert.Null(row.heavy);
        Assert.Null(row.area);
    }
}
