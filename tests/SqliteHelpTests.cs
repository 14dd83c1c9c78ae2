/*
 * Tests SqliteHelp's single shared connection: getConnection hands it to one caller at a time,
 * closeConnection releases it, and the next caller gets a fresh one. The file comes from the
 * static Config.DBPath, which each test points at its own temp file before the first call.
 */
using System.IO;
using System.Threading;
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
        // The second connection is a new object yet sees the table the first one created, so
        // closing ends the connection but keeps the file.
        Assert.NotSame(first, second);
        Assert.Equal(0L, new System.Data.SQLite.SQLiteCommand("select count(*) from t", second).ExecuteScalar());
        SqliteHelp.closeConnection();
        File.Delete(Config.DBPath);
    }

    [Fact]
    public void TwoCallersAtOnceGetTheConnectionOneAfterTheOther()
    {
        Config.DBPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        try
        {
            for (int round = 0; round < 10; round++)
            {
                // The barrier releases both threads together so they call getConnection at nearly
                // the same moment, and ten rounds give the race more chances to show.
                var barrier = new Barrier(2);
                int handedOut = 0;
                ThreadStart caller = () =>
                {
                    barrier.SignalAndWait();
                    SqliteHelp.getConnection();
                    Interlocked.Increment(ref handedOut);
                };
                var a = new Thread(caller) { IsBackground = true };
                var b = new Thread(caller) { IsBackground = true };
                a.Start();
                b.Start();
                // Waits up to 5 s for the first handout, then 100 ms more so the other thread has
                // time to get through if it could.
                SpinWait.SpinUntil(() => Volatile.Read(ref handedOut) > 0, 5000);
                Thread.Sleep(100);
                Assert.Equal(1, Volatile.Read(ref handedOut));
                // This close hands the connection to the waiting thread, and the second close
                // releases that one before the next round.
                SqliteHelp.closeConnection();
                Assert.True(a.Join(5000) && b.Join(5000));
                SqliteHelp.closeConnection();
            }
        }
        finally
        {
            // Runs even when an assert fails, so the connection is not left held for the tests
            // that follow.
            SqliteHelp.closeConnection();
        }
        File.Delete(Config.DBPath);
    }

    [Fact]
    public void WaiterWhoseOpenFailsGetsNoConnection()
    {
        string goodPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Config.DBPath = goodPath;
        System.Data.SQLite.SQLiteConnection waited = null;
        try
        {
            Assert.NotNull(SqliteHelp.getConnection());
            // A file inside a directory that does not exist makes the waiter's open fail once it
            // gets its turn.
            Config.DBPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "missing.db");
            var waiter = new Thread(() => waited = SqliteHelp.getConnection()) { IsBackground = true };
            waiter.Start();
            Thread.Sleep(100);
            SqliteHelp.closeConnection();
            Assert.True(waiter.Join(5000));
            // The join shows the waiter did not hang after its open failed, and null shows it got
            // no connection.
            Assert.Null(waited);

            Config.DBPath = goodPath;
            var next = new Thread(() => waited = SqliteHelp.getConnection()) { IsBackground = true };
            next.Start();
            Assert.True(next.Join(5000));
            // A later caller still gets a connection, so the failed open did not leave the
            // connection marked as taken.
            Assert.NotNull(waited);
        }
        finally
        {
            SqliteHelp.closeConnection();
        }
        File.Delete(goodPath);
    }
}
