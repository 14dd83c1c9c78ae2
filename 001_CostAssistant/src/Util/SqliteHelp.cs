/*
 * Keeps one static SQLite connection to Config.DBPath behind a shared lock. getConnection opens it
 * when the field is null. If a connection already exists, it polls every 10 ms while still holding
 * the lock, and waits until closeConnection sets the field back to null before opening a fresh
 * one. A caller therefore has to close before anyone else gets a connection. Errors while opening
 * or waiting reset the field and make getConnection return null.
 */
using System;
using System.Data.SQLite;

namespace costassistant.Util
{
    public class SqliteHelp
    {
        /// <summary>
        /// The single connection shared by all callers; null means none is open.
        /// </summary>
        private static SQLiteConnection conn = null;
        public static object locker = new object();
        public static SQLiteConnection getConnection()
        {
            try
            {
                lock(locker){
                if (conn == null)
                {
                    System.Console.WriteLine(System.Threading.Thread.CurrentThread.Name + "---------------------------------------------新建数据库连接---------------------------------------------");
                    
                        conn = new SQLiteConnection("Data Source=" + Config.DBPath);
                        conn.Open();
                   
                }
                else
                {
                    try{
                        // Other threads calling getConnection block on the lock meanwhile; only
                        // closeConnection, which takes no lock, can clear the field and end this
                        // loop.
                        while (true)
                        {
                            if (conn == null)
                            {
                                System.Console.WriteLine(System.Threading.Thread.CurrentThread.Name + "---------------------------------------------新建数据库连接---------------------------------------------");
                                conn = new SQLiteConnection("Data Source=" + Config.DBPath);
                                conn.Open();
                                break;
                            }
                            else
                            {
                                System.Console.Write(".");
                               System.Threading.Thread.Sleep(10);                          
                            }                      
                        }
                    }
                        catch (Exception e)
                    {
                        System.Console.WriteLine("等待数据库连接出错");
                        // After this reset the method returns null, so callers must handle a null
                        // connection.
                        conn = null;
                    }
                }
                }
            }
            catch (Exception e)
            {

                conn = null;
                
            }
            return conn;
        }
        public static void closeConnection()
        {
            if (conn != null)
            {
                try
                {
                    conn.Close();
                }
                catch (Exception e)
                {
                    
                }finally
                {
                    System.Console.WriteLine(System.Threading.Thread.CurrentThread.Name + "---------------------------------------------释放数据库连接---------------------------------------------");
                    // Runs even if Close throws, so the next getConnection always opens a new
                    // connection.
                    conn = null;
                    }
                
            }
        }
    }
}
