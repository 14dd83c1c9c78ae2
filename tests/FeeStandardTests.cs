using costassistant.dataManagement.feeStandard;
using Xunit;

public class FeeStandardTests
{
    [Theory]
    [InlineData(500, 20.9)]          // a table point
    [InlineData(75, 3.8)]            // between (50, 2.7) and (100, 4.9)
    [InlineData(25, 1.35)]           // below 50: the line from the origin
    [InlineData(2000001, 20780.01039)] // above 1000000: the flat rate 1.039 %
    public void GetJijiaInterpolatesTheDesignFeeTable(double amount, double expected)
    {
        Assert.Equal(expected, new GongchengshejiZhixianneicha().getJijia(amount), 6);
    }
}
