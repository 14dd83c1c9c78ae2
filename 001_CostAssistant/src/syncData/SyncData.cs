/*
 * Refreshes the local SQLite copies of the login user's products, the regions and the attachment
 * catalogue from the web service. syncAllForLogin fetches all three lists first and reads the
 * existing download flags. It then deletes and reinserts the rows in one transaction through
 * Write, which reuses a single command. isSyncSuccessForLogin is reset on entry and set only after
 * the commit.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using CostAssistant.ServiceReference;
using costassistant.Util;

namespace CostAssistant.syncData
{
    /// <summary>
    /// The sync that runs after a login, on a worker thread while the UI thread waits: it touches no
    /// window. It is the only writer of T_Product, T_User_Product_Mapping, T_TempRegion,
    /// T_AttachmentCategory and T_Attachment.
    /// </summary>
    public class SyncData
    {
        /// <summary>
        /// Read after syncAllForLogin returns; it is false after any failure, including one before
        /// the database is touched.
        /// </summary>
        public bool isSyncSuccessForLogin = false;

        private WebServiceSoap client;

        public SyncData() : this(new WebServiceSoapClient())
        {
        }

        /// <summary>
        /// Any WebServiceSoap implementation can be supplied here; the parameterless constructor
        /// uses WebServiceSoapClient.
        /// </summary>
        public SyncData(WebServiceSoap client)
        {
            this.client = client;
        }

        /// <summary>
        /// Fetches the logged-in user's purchases, the regions and the attachment categories, and
        /// replaces the old rows with them. An attachment keeps its isFileDownloaded, so a file already
        /// on disk is not fetched again. Success only when every call and the writing went through.
        /// </summary>
        public void syncAllForLogin()
        {
            isSyncSuccessForLogin = false;
            SQLiteConnection conn = null;
            SQLiteTransaction trans = null;
            try
            {
                User user = costassistant.MainWindow.LoginUser;
                // All three service calls run before the database is opened, so a network failure
                // changes no table. A null items list counts as empty, so its table is still
                // cleared below.
                User_Product_Mapping[] products = client.GetProductByToken(user.token).items ?? new User_Product_Mapping[0];
                TempRegion[] regions = client.getRegion() ?? new TempRegion[0];
                AttachmentCategory[] categories = client.GetAttachmentCategoryByToken(user.token).items ?? new AttachmentCategory[0];

                conn = SqliteHelp.getConnection();
                SQLiteCommand command = conn.CreateCommand();
                // Flags are read before the transaction deletes T_Attachment and are keyed by
                // Path; for duplicate paths the last row read wins.
                Dictionary<string, string> downloaded = new Dictionary<string, string>();
                command.CommandText = "SELECT Path, isFileDownloaded FROM T_Attachment";
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        downloaded[reader.GetString(0)] = reader.GetString(1);
                    }
                }
                trans = conn.BeginTransaction();
                // Only this user's mappings are removed; other users' rows stay.
                Write(command, "DELETE FROM T_User_Product_Mapping WHERE UserID = @userId", "@userId", user.ID);
                foreach (User_Product_Mapping mapping in products)
                {
                    // Each product is deleted and reinserted by ID, so a repeated product is
                    // simply written again and products missing from the list remain.
                    Write(command, "DELETE FROM T_Product WHERE ID = @id", "@id", mapping.Product.ID);
                    Write(command, "INSERT INTO T_Product VALUES(@id, @name)", "@id", mapping.Product.ID, "@name", mapping.Product.Name ?? "");
                    // Times are stored as 24-hour text in year-month-day order.
                    Write(command, "INSERT INTO T_User_Product_Mapping VALUES(@userId, @product, @createTime, @limitTime)", "@userId", user.ID, "@product", mapping.Product.ID,
                        "@createTime", mapping.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"), "@limitTime", mapping.LimitTime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                Write(command, "DELETE FROM T_TempRegion");
                foreach (TempRegion region in regions)
                {
                    Write(command, "INSERT INTO T_TempRegion VALUES(@id, @name, @pid)", "@id", region.ID, "@name", region.Name ?? "", "@pid", region.PID);
                }
                Write(command, "DELETE FROM T_AttachmentCategory");
                // Both tables are emptied completely, not per user.
                Write(command, "DELETE FROM T_Attachment");
                foreach (AttachmentCategory category in categories)
                {
                    Write(command, "INSERT INTO T_AttachmentCategory VALUES(@id, @name)", "@id", category.ID, "@name", category.Name ?? "");
                    foreach (Attachment attachment in category.attachments ?? new Attachment[0])
                    {
                        string isFileDownloaded;
                        // A new path, or a null one looked up as empty, falls back to '否', so only
                        // files already marked as downloaded keep their flag.
                        if (!downloaded.TryGetValue(attachment.Path ?? "", out isFileDownloaded))
                        {
                            isFileDownloaded = "否";
                        }
                        Write(command, "INSERT INTO T_Attachment VALUES(@id, @name, @path, @icon, @isFileDownloaded, @category, @isTop, @sequence)",
                            "@id", attachment.ID, "@name", attachment.Name ?? "", "@path", attachment.Path ?? "", "@icon", attachment.Icon ?? "",
                            "@isFileDownloaded", isFileDownloaded, "@category", category.ID, "@isTop", attachment.IsTop ? 1 : 0, "@sequence", attachment.Sequence);
                    }
                }
                trans.Commit();
                isSyncSuccessForLogin = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("登录同步出错：" + ex.Message);
                // trans is null when the failure came before BeginTransaction, when nothing had
                // been written yet.
                if (trans != null)
                {
                    trans.Rollback();
                }
            }
            finally
            {
                // closeConnection is called only if getConnection was reached.
                if (conn != null)
                {
                    SqliteHelp.closeConnection();
                }
            }
        }

        /// <summary>
        /// Runs one statement with its parameters given as name, value pairs.
        /// </summary>
        private static void Write(SQLiteCommand command, string sql, params object[] parameters)
        {
            command.CommandText = sql;
            // Clearing drops the previous statement's parameters, since the same command serves
            // every write.
            command.Parameters.Clear();
            // Arguments alternate name and value: "@id", 5, "@name", "x" gives two parameters, and
            // an odd count throws at parameters[i + 1].
            for (int i = 0; i < parameters.Length; i += 2)
            {
                command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
            }
            command.ExecuteNonQuery();
        }
    }
}
