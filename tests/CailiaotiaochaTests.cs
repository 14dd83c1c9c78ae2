using costassistant.model;
using costassistant.toolbox.cailiaotiaocha;
using Xunit;

public class CailiaotiaochaTests
{
    [Theory]
    [InlineData("100", "90", "120", "5", "10", 15.0, 150.0)]    // rise beyond the band, bid below base: from the base
    [InlineData("100", "110", "120", "5%", "10", 4.5, 45.0)]    // rise beyond the band, bid above base: from the bid
    [InlineData("100", "110", "80", "5", "10", -15.0, -150.0)]  // fall beyond the band, bid above base: from the base
    [InlineData("100", "90", "80", "5", "2", -5.5, -11.0)]      // fall beyond the band, bid below base: from the bid
    [InlineData("100", "110", "112", "5", "10", 0.0, 0.0)]      // inside the band: no adjustment
    [InlineData("100", "110", "120", "5", "", 4.5, null)]       // no quantity: no hejiacha
    [InlineData("100", "110", "", "5", "10", null, null)]       // no construction-period price: nothing
    public void JisuanAdjustsThePartBeyondTheRiskBand(string xinxijia, string toubiaojia, string shigongjia,
        string fengxian, string yongliang, double? danjiacha, double? hejiacha)
    {
        var row = new CailiaotiaochaJisuan { xinxijia = xinxijia, toubiaojia = toubiaojia, shigongjia = shigongjia, fengxian = fengxian, yongliang = yongliang };
        TiaochaJisuan.jisuan(row);
        Assert.Equal(danjiacha, row.danjiacha);
        Assert.Equal(hejiacha, row.hejiacha);
    }
}
