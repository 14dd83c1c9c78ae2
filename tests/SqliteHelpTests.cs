using System.IO;
using costassistant.Util;
using Xunit;

public class SqliteHelpTests
{
    [Fact]
    public void ConnectionIsHandedOnAfterItIsClosed()
    {
        Config.DBPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        var first = SqliteHelp.getConnection();
        Assert.NotNull(first);
        new System.Data.SQLite.SQLiteCommand("create table t (x INTEGER)", first).ExecuteNonQuery();
        SqliteHelp.closeConnection();

        var second = SqliteHelp.getConnection();
        Assert.NotSame(first, second);
        Assert.Equal(0L, new System.Data.SQLite.SQLiteCommand("select count(*) from t", second).ExecuteScalar());
        SqliteHelp.closeConnection();
        File.Delete(Config.DBPath);
    }
}
