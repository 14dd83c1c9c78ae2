using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net.Http;
using costassistant;
using costassistant.Util;
using CostAssistant.ServiceReference;
using CostAssistant.syncData;
using Xunit;

[Collection("stand-in")]
public class SyncDataTests
{
    private readonly StandInServer server;
    private readonly WebServiceSoapClient client;

    public SyncDataTests(StandInServer server)
    {
        this.server = server;
        client = new WebServiceSoapClient(server.Binding, server.Address);
        // xUnit builds a new instance for each test, so each test gets its own database file.
        Config.DBPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        LocalData.CreateTables();
    }

    private static object Scalar(string sql)
    {
        try
        {
            // Each query takes the shared connection and returns it in finally; without the close
            // the next getConnection would wait.
            return new SQLiteCommand(sql, SqliteHelp.getConnection()).ExecuteScalar();
        }
        finally
        {
            SqliteHelp.closeConnection();
        }
    }

    [Fact]
    public async System.Threading.Tasks.Task LoginSyncFillsTheTablesAndKeepsDownloadedFiles()
    {
        // SyncData reads the user from the static MainWindow.LoginUser, so it is set before the
        // sync runs.
        MainWindow.LoginUser = (User)client.Login("13800000001", "123456", "", "test").obj;
        string url = server.BaseUrl + "test/purchase?token=" + MainWindow.LoginUser.token + "&product=" + System.Uri.EscapeDataString("钢结构算量");
        Assert.True((await new HttpClient().PostAsync(url, null)).IsSuccessStatusCode);
        AttachmentCategory[] categories = client.GetAttachmentCategoryByToken(MainWindow.LoginUser.token).items;
        string path = categories[0].attachments[0].Path;

        var sync = new SyncData(client);
        sync.syncAllForLogin();
        Assert.True(sync.isSyncSuccessForLogin);
        // Marking one attachment as downloaded between two syncs shows whether the second sync
        // keeps that flag.
        Scalar("UPDATE T_Attachment SET isFileDownloaded = '是' WHERE Path = '" + path + "'");
        sync.syncAllForLogin();

        Assert.True(sync.isSyncSuccessForLogin);
        // UserID 1 is the ID that the login of 13800000001 returns.
        Assert.Equal("钢结构算量", Scalar("SELECT T_Product.Name FROM T_Product, T_User_Product_Mapping WHERE Product = T_Product.ID AND UserID = 1"));
        // One mapping after two syncs shows the second sync does not duplicate rows.
        Assert.Equal(1L, Scalar("SELECT count(*) FROM T_User_Product_Mapping"));
        Assert.Equal((long)client.getRegion().Length, Scalar("SELECT count(*) FROM T_TempRegion"));
        Assert.Equal((long)categories.Length, Scalar("SELECT count(*) FROM T_AttachmentCategory"));
        Assert.Equal((long)categories.Sum(c => c.attachments.Length), Scalar("SELECT count(*) FROM T_Attachment"));
        Assert.Equal("是", Scalar("SELECT isFileDownloaded FROM T_Attachment WHERE Path = '" + path + "'"));
        Assert.Equal(1L, Scalar("SELECT count(*) FROM T_Attachment WHERE isFileDownloaded = '是'"));
    }

    [Fact]
    public void ARefusedTokenLeavesTheSyncUnsuccessful()
    {
        // A token the server never issued, so the sync must report failure.
        MainWindow.LoginUser = new User { ID = 1, token = "not-a-token" };
        var sync = new SyncData(client);
        sync.syncAllForLogin();
        Assert.False(sync.isSyncSuccessForLogin);
    }
}
