using System.Linq;
using System.Net.Http;
using CostAssistant.ServiceReference;
using telviria.Util;
using Xunit;

[Collection("stand-in")]
public class WebServiceTests
{
    private readonly StandInServer server;
    private readonly WebServiceSoapClient client;

    public WebServiceTests(StandInServer server)
    {
        this.server = server;
        client = new WebServiceSoapClient(server.Binding, server.Address);
    }

    [Fact]
    public void LoginChecksThePassword()
    {
        ExtResult wrong = client.Login("13800000001", "654321", "", "test");
        // A wrong password must fail with a non-empty message, not just a false.
        Assert.False(wrong.success);
        Assert.False(string.IsNullOrEmpty(wrong.msg));

        ExtResult right = client.Login("13800000001", "123456", "", "test");
        Assert.True(right.success);
        User user = Assert.IsType<User>(right.obj);
        Assert.Equal(1, user.ID);
        Assert.False(string.IsNullOrEmpty(user.token));
    }

    [Fact]
    public void LoggedInPwdDecodesToTheTypedPassword()
    {
        User user = (User)client.Login("13800000003", "888888", "", "test").obj;
        // Pwd decodes with the shared DES key back to the password typed at login.
        Assert.Equal("888888", DES.DESDeCode(user.Pwd, DES.key));
    }

    [Fact]
    public void ListByParmFiltersAndPages()
    {
        // 四川省's list holds three cement rows in 四川省 from January to April 2016.
        GridDataResultOfPriceInfo page = client.ListByParm("水泥", "四川省", "四川省", null, "", "2016-01-01", "2016-04-30", 2, 2);
        // Three matching rows in pages of two give two pages, and the second page holds the single
        // last row.
        Assert.Equal(3, page.total);
        Assert.Equal(2, page.totalPage);
        PriceInfo row = Assert.Single(page.items);
        Assert.Equal(("四川省", "成都", "武侯区"), (row.Province, row.City, row.County));
    }

    [Fact]
    public async System.Threading.Tasks.Task ProductsArePaidOnlyAfterAPurchaseIsRecorded()
    {
        string token = ((User)client.Login("13800000002", "abc12345", "", "test").obj).token;
        // items may be null when nothing was bought, so the check falls back to an empty array.
        Assert.Empty(client.GetProductByToken(token).items ?? new User_Product_Mapping[0]);

        using var http = new HttpClient();
        var url = server.BaseUrl + "test/purchase?token=" + token + "&product=" + System.Uri.EscapeDataString("市政算量");
        Assert.True((await http.PostAsync(url, null)).IsSuccessStatusCode);

        User_Product_Mapping bought = Assert.Single(client.GetProductByToken(token).items);
        Assert.Equal("市政算量", bought.Product.Name);
        // LimitTime after CreateTime follows from the one-year span that Store.RecordPurchase
        // sets.
        Assert.True(bought.LimitTime > bought.CreateTime);
    }
}
