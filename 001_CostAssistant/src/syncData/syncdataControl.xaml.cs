/*
 * Code-behind for a WPF user control whose mouse-up handlers move data between the local SQLite
 * database, a SOAP web service and local folders. The project handler reads four local tables into
 * lists of service types and uploads them in one SaveProject call. The price handler replaces the
 * local T_PriceInfo table with pages fetched from the service, inside one transaction. Four
 * document handlers download every attachment of one named category into a configured folder and
 * run WinRAR on each file. The database handlers get their connection from SqliteHelp and call
 * SqliteHelp.closeConnection in finally, and the web calls read the token from
 * MainWindow.LoginUser, which must be set before a handler runs.
 */
using costassistant.Util;
using CostAssistant;
using CostAssistant.ServiceReference;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace costassistant.syncData
{
    /// <summary>
    /// syncDataControl.xaml 的交互逻辑
    /// </summary>
    public partial class SyncDataControl : UserControl
    {
        /// <summary>
        /// Builds the control from its XAML; if loading throws, the exception is discarded and the
        /// control is still returned, possibly without some of its named elements.
        /// </summary>
        public SyncDataControl()
        {
            try
            {
                this.InitializeComponent();
            }
            catch (Exception)
            {
            }
        }


        //同步项目管理基本信息
        private void syncProject_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // MessageBox.Show is modal, so the sync below starts only after the user closes this
            // notice, and then runs on the UI thread.
            MessageBox.Show("数据同步可能会持续一段时间，请耐心等候！");
            // These four lists collect every row of four local tables and become the four arrays
            // of the single upload call below.
            List<InfoType> infoTypeList = new List<InfoType>();
            List<Project> projectList = new List<Project>();
            List<ProjectUser> projectUserList = new List<ProjectUser>();
            List<ProjectUserMapping> projectUserMappingList = new List<ProjectUserMapping>();
            // The connection is not disposed here; it is handed back through
            // SqliteHelp.closeConnection in the finally block, whether the upload succeeds or
            // throws.
            SQLiteConnection connection = SqliteHelp.getConnection();
            try
            {
                // One command object serves all four queries: each reader is closed before
                // CommandText is changed and the next query runs.
                SQLiteCommand command = connection.CreateCommand();
                SQLiteDataReader dataReader = null;

                // "select *" makes the reads below positional: column 0 is the UUID, column 1 the
                // name and column 3 the deletion marker.
                command.CommandText = "select * from T_InfoType";

                dataReader = command.ExecuteReader();
                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {
                        // Del becomes true only when column 3 is exactly "是"; any other text gives
                        // false, and so does a NULL column, because DBNull.ToString() returns the
                        // empty string.
                        if (dataReader[3].ToString().Equals("是"))
                        {
                            InfoType infoType = new InfoType() { Name = dataReader[1].ToString(), UUID = dataReader[0].ToString(), Del = true };
                            infoTypeList.Add(infoType);
                        }
                        else
                        {
                            InfoType infoType = new InfoType() { Name = dataReader[1].ToString(), UUID = dataReader[0].ToString(), Del = false };
                            infoTypeList.Add(infoType);
                        }
                    }
                }
                dataReader.Close();
                // Columns are read by position: 0 is the UUID, 1 to 9 and 11 to 13 are plain
                // fields, 10 is the info type UUID, 15 is the deletion marker and 17 the payment.
                // Columns 14 and 16 are not read.
                command.CommandText = "select * from T_Project";

                dataReader = command.ExecuteReader();
                InfoType infoTypeTmp;
                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {
                        // A new InfoType carrying only the UUID from column 10 is made for each
                        // row, so the project refers to its type by id and not by a full record.
                        infoTypeTmp = new InfoType();
                        infoTypeTmp.UUID = dataReader[10].ToString();
                        System.Console.WriteLine(infoTypeTmp.UUID);
                        // The two branches build the same Project and differ only in Del, which
                        // follows the same "是" rule as the info types.
                        if (dataReader[15].ToString().Equals("是"))
                        {
                            // DateTime.Parse uses the current culture and throws on text it cannot
                            // parse, including the empty string from a NULL date. Such an
                            // exception ends the whole sync through the catch below, before
                            // anything is uploaded.
                            Project project = new Project()
                            {
                                Name = dataReader[1].ToString(),
                                Consigner = dataReader[2].ToString(),
                                Unit = dataReader[3].ToString(),
                                CommitDate = DateTime.Parse(dataReader[4].ToString()),
                                Text = dataReader[5].ToString(),
                                ProgressState = dataReader[6].ToString(),
                                ContractAmount = dataReader.GetFloat(7),
                                CashBack = dataReader[8].ToString(),
                                Mark = dataReader[9].ToString(),
                                DataType = infoTypeTmp,
                                SubjectsType = dataReader[11].ToString(),
                                Miniature = dataReader[12].ToString(),
                                CreateTime = DateTime.Parse(dataReader[13].ToString()),
                                Payment = dataReader.GetFloat(17),
                                UUID = dataReader[0].ToString(),
                                Del = true
                            };
                            projectList.Add(project);
                        }
                        else
                        {
                            Project project = new Project()
                            {
                                Name = dataReader[1].ToString(),
                                Consigner = dataReader[2].ToString(),
                                Unit = dataReader[3].ToString(),
                                CommitDate = DateTime.Parse(dataReader[4].ToString()),
                                Text = dataReader[5].ToString(),
                                ProgressState = dataReader[6].ToString(),
                                ContractAmount = dataReader.GetFloat(7),
                                CashBack = dataReader[8].ToString(),
                                Mark = dataReader[9].ToString(),
                                DataType = infoTypeTmp,
                                SubjectsType = dataReader[11].ToString(),
                                Miniature = dataReader[12].ToString(),
                                CreateTime = DateTime.Parse(dataReader[13].ToString()),
                                Payment = dataReader.GetFloat(17),
                                UUID = dataReader[0].ToString(),
                                Del = false
                            };
                            projectList.Add(project);
                        }
                    }
                }
                dataReader.Close();
                // T_ProjectUser is read with the same layout as T_InfoType: UUID in column 0, name
                // in 1, deletion marker in 3.
                command.CommandText = "select * from T_ProjectUser";

                dataReader = command.ExecuteReader();
                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {
                        if (dataReader[3].ToString().Equals("是"))
                        {
                            ProjectUser projectUser = new ProjectUser() { Name = dataReader[1].ToString(), UUID = dataReader[0].ToString(), Del = true };
                            projectUserList.Add(projectUser);
                        }
                        else
                        {
                            ProjectUser projectUser = new ProjectUser() { Name = dataReader[1].ToString(), UUID = dataReader[0].ToString(), Del = false };
                            projectUserList.Add(projectUser);
                        }
                    }
                }
                dataReader.Close();
                // Mapping columns by position: 1 is the project UUID, 2 the user UUID, 3 to 6 are
                // type, flag, cost and state, 8 is the deletion marker and 9 the payment. Column 7
                // is not read.
                command.CommandText = "select * from T_ProjectUserMapping";

                dataReader = command.ExecuteReader();
                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {
                        // Project and user here are stubs holding only a UUID, which link the
                        // mapping to rows already placed in projectList and projectUserList.
                        Project project = new Project();
                        project.UUID = dataReader[1].ToString();

                        ProjectUser projectUser = new ProjectUser();
                        projectUser.UUID = dataReader[2].ToString();

                        if (dataReader[8].ToString().Equals("是"))
                        {
                            ProjectUserMapping projectUserMapping = new ProjectUserMapping()
                            {
                                Project = project,
                                ProjectUser = projectUser,
                                Type = dataReader[3].ToString(),
                                Flag = dataReader[4].ToString(),
                                Cost = dataReader.GetFloat(5),
                                State = dataReader[6].ToString(),
                                UUID = dataReader[0].ToString(),
                                Del = true,
                                Payment = dataReader.GetFloat(9)
                            };
                            projectUserMappingList.Add(projectUserMapping);
                        }
                        else
                        {
                            ProjectUserMapping projectUserMapping = new ProjectUserMapping()
                            {
                                Project = project,
                                ProjectUser = projectUser,
                                Type = dataReader[3].ToString(),
                                Flag = dataReader[4].ToString(),
                                Cost = dataReader.GetFloat(5),
                                State = dataReader[6].ToString(),
                                UUID = dataReader[0].ToString(),
                                Del = false,
                                Payment = dataReader.GetFloat(9)
                            };
                            projectUserMappingList.Add(projectUserMapping);
                        }
                    }
                }
                dataReader.Close();
                // The service is contacted only after all four readers are closed, so a failure
                // while reading local data means nothing is sent.
                WebServiceSoapClient webServiceSoapClient = new WebServiceSoapClient();
                // All four lists go up in one call with the logged-in user's token; an empty table
                // still sends an empty array, not null.
                ExtResult extResult= webServiceSoapClient.SaveProject(MainWindow.LoginUser.token, infoTypeList.ToArray(), projectList.ToArray(), projectUserList.ToArray(),
                    projectUserMappingList.ToArray());
                // Shows the service's success flag and message joined by "====", e.g.
                // "True====ok".
                MessageBox.Show(extResult.success + "====" + extResult.msg);
                // The cast throws InvalidCastException if obj holds any other type. A null obj
                // passes through as null, and the result is only written to the console.
                ProjectData projectDataResult = (ProjectData)extResult.obj;
                System.Console.WriteLine(projectDataResult);
            }
            catch (Exception ex)
            {
                // Any exception leaves the event handler after the finally block has closed the
                // connection.
                throw ex;
            }
            finally
            {
                SqliteHelp.closeConnection();
            }
        }

        //同步施工图纸基本信息
        private void syncPicSet_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The drawing-set handler only shows the notice and does no syncing.
            MessageBox.Show("数据同步可能会持续一段时间，请耐心等候！");
        }

        //同步信息价基本信息
        private void syncInfoPrice_MouseUp(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show("数据同步可能会持续一段时间，请耐心等候！");
            // The connection and transaction are declared outside try so that the catch can roll
            // back and finally can close.
            SQLiteConnection connection = null;
            SQLiteTransaction tx = null;
            try
            {
                // Page size and offset work together: the request for page n starts at count *
                // page, so page 0 asks for items 0 to 999 and page 2 asks for items starting at
                // 2000.
                int count = 1000;
                WebServiceSoapClient webServiceSoapClient = new WebServiceSoapClient();
                GridDataResultOfPriceInfo priceInfoS = null;
                List<PriceInfo> priceInfos = null;
                connection = SqliteHelp.getConnection();

                SQLiteCommand command = connection.CreateCommand();
                string commandText = null;
                string deleteText = null;
                int page = 0;
                // The delete and every page go in one transaction, so a failure part way keeps the old prices.
                tx = connection.BeginTransaction();
                // All existing rows are deleted before the first page is fetched. Readers inside
                // the transaction see an empty table until the new rows are inserted.
                deleteText = "delete from T_PriceInfo";
                command.CommandText = deleteText;
                command.ExecuteNonQuery();
                // The loop ends on the first page that holds fewer than count items. For example,
                // 2500 items take three requests (1000, 1000, 500), and exactly 2000 items also
                // take three, the last returning 0 items.
                while (true)
                {
                    // Each page is a separate web call made while the transaction is open, so the
                    // database stays locked for the whole download.
                    priceInfoS = webServiceSoapClient.GetInfoPriceList(count * page, count);
                    // If the service returns a null items array, ToList throws and the catch rolls
                    // back the delete.
                    priceInfos = priceInfoS.items.ToList();
                    foreach (PriceInfo priceInfo in priceInfos)
                    {
                        // The insert gives no column list, so the 16 values must match the column
                        // count and order of T_PriceInfo exactly.
                        commandText = "insert into T_PriceInfo values(@ID, @Name, @Specefication, @TypeName, @Unit, @Price, @Adress, @Brand, @Business, @PriceList, @Periodical, @Province, @City, @County, @StartTime, @EndTime)";
                        command.CommandText = commandText;
                        // The parameters are cleared for each row so that one row's values are not
                        // added on top of the previous row's set.
                        command.Parameters.Clear();
                        command.Parameters.AddRange(new[] {
                            new SQLiteParameter("@ID",priceInfo.ID),
                            new SQLiteParameter("@Name",priceInfo.Name),
                            new SQLiteParameter("@Specefication",priceInfo.Specefication),
                            new SQLiteParameter("@TypeName",priceInfo.TypeName),
                            new SQLiteParameter("@Unit",priceInfo.Unit),
                            new SQLiteParameter("@Price",priceInfo.Price),
                            new SQLiteParameter("@Adress",priceInfo.Adress),
                            new SQLiteParameter("@Brand",priceInfo.Brand),
                            new SQLiteParameter("@Business",priceInfo.Business),
                            new SQLiteParameter("@PriceList",priceInfo.PriceList),
                            new SQLiteParameter("@Periodical",priceInfo.Periodical),
                            new SQLiteParameter("@Province",priceInfo.Province),
                            new SQLiteParameter("@City",priceInfo.City),
                            new SQLiteParameter("@County",priceInfo.County),
                            new SQLiteParameter("@StartTime",priceInfo.StartTime),
                            new SQLiteParameter("@EndTime",priceInfo.EndTime)
                        });
                        command.ExecuteNonQuery();
                    }
                    page++;
                    if (priceInfos.Count < count)
                    {
                        break;
                    }
                }
                // Commit runs only after the short last page has been written, so the table is
                // replaced either in full or not at all.
                tx.Commit();
                MessageBox.Show("同步信息价成功！");
            }
            catch
            {
                // tx is still null if the failure happened before BeginTransaction, for example
                // while building the client or opening the connection; then there is nothing to
                // roll back.
                if (tx != null)
                {
                    tx.Rollback();
                }
                MessageBox.Show("同步信息价失败！");
                // The return inside catch still runs the finally block, so the connection is
                // closed on the failure path as well.
                return;
            }
            finally
            {
                SqliteHelp.closeConnection();
            }
        }

        //同步定额说明基本信息
        private void syncPolicyDoc_MouseUp(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show("数据同步可能会持续一段时间，请耐心等候！");
            // The client and the category query run before the try, so a web failure here leaves
            // the handler as an exception and does not show the failure message.
            WebServiceSoapClient webServiceSoapClient = new WebServiceSoapClient();
            GridDataResultOfAttachmentCategory attachmentCategories = webServiceSoapClient.GetAttachmentCategoryByToken(MainWindow.LoginUser.token);
            List<AttachmentCategory> attachmentCategoryList = attachmentCategories.items.ToList();
            try
            {
                // Each category's attachment list is converted before its name is checked, so a
                // null attachments array on any category, even an unrelated one, throws into the
                // catch.
                foreach (AttachmentCategory category in attachmentCategoryList)
                {
                    List<Attachment> attachmentList = category.attachments.ToList();
                    // Only the category whose name is exactly "政策文件" is processed, and its files
                    // go to Config.ZhengcewenjianPath.
                    if (category.Name.Equals("政策文件"))
                    {
                        foreach (Attachment attachment in attachmentList)
                        {
                            // The remote address is the configured base URL plus the attachment's
                            // relative path. The local file takes the last segment of that URL as
                            // its name.
                            string urlAddress = Config.UrlAddress + attachment.Path;
                            string Path = Config.ZhengcewenjianPath;

                            WebClient wc = new WebClient();
                            // The destination is built by plain concatenation, so the configured
                            // folder must end with a path separator, or the file lands beside the
                            // folder under a joined name.
                            wc.DownloadFile(new Uri(urlAddress), Path + System.IO.Path.GetFileName(urlAddress));

                            string RarName = System.IO.Path.GetFileName(urlAddress);

                            string ExePath = Config.ZhengcewenjianPath;
                            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                            // WinRAR switches: "x" extracts with folder structure, "-y" answers
                            // yes to every prompt, and "--" ends the switch list. For example,
                            // "a.rar" and "D:\docs\" give x -y -- "a.rar" D:\docs\. Only the
                            // archive name is quoted, so the destination must contain no spaces.
                            string Rarargument = string.Format("x -y -- \"{0}\" {1}", RarName, Path);
                            // The executable is named without a folder, so WinRAR must be findable
                            // by the system's normal program lookup.
                            startInfo.FileName = "WinRAR.exe";
                            startInfo.Arguments = Rarargument;
                            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                            // The working directory is the download folder, which lets the bare
                            // archive name in the arguments resolve to the file just downloaded.
                            startInfo.WorkingDirectory = ExePath;
                            System.Diagnostics.Process process = new System.Diagnostics.Process();
                            process.StartInfo = startInfo;
                            process.Start();
                            // WaitForExit with no timeout blocks the UI thread until WinRAR
                            // closes. Attachments are therefore downloaded and extracted strictly
                            // one after another.
                            process.WaitForExit();
                            // After an unbounded WaitForExit, HasExited is true, so this message
                            // appears once for every attachment, whatever WinRAR's exit code was.
                            if (process.HasExited)
                            {
                                MessageBox.Show("下载并解压完成!");  //当系统自动结束进程后弹出下载成功提示
                            }
                        }
                    }
                }
            }
            catch
            {
                // A failed download or extraction ends the loop; files handled before it stay on
                // disk and the rest are not fetched.
                MessageBox.Show("同步政策文件失败！");
            }
        }

        //同步定额基本信息
        private void syncDinge_MouseUp(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show("数据同步可能会持续一段时间，请耐心等候！");
            // The same flow as the previous handler; as there, the web calls before the try are
            // not covered by its catch.
            WebServiceSoapClient webServiceSoapClient = new WebServiceSoapClient();
            GridDataResultOfAttachmentCategory attachmentCategories = webServiceSoapClient.GetAttachmentCategoryByToken(MainWindow.LoginUser.token);
            List<AttachmentCategory> attachmentCategoryList = attachmentCategories.items.ToList();
            try
            {
                foreach (AttachmentCategory category in attachmentCategoryList)
                {
                    List<Attachment> attachmentList = category.attachments.ToList();
                    // This handler picks the category named "定额说明" and writes into
                    // Config.DingePath; the download and extraction steps match the handler above.
                    if (category.Name.Equals("定额说明"))
                    {
                        foreach (Attachment attachment in attachmentList)
                        {
                            string urlAddress = Config.UrlAddress + attachment.Path;
                            string Path = Config.DingePath;

                            WebClient wc = new WebClient();
                            wc.DownloadFile(new Uri(urlAddress), Path + System.IO.Path.GetFileName(urlAddress));

                            string RarName = System.IO.Path.GetFileName(urlAddress);

                            string ExePath = Config.DingePath;
                            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                            // The destination is again the unquoted download folder, and the
                            // archive is found through the working directory set below.
                            string Rarargument = string.Format("x -y -- \"{0}\" {1}", RarName, Path);
                            startInfo.FileName = "WinRAR.exe";
                            startInfo.Arguments = Rarargument;
                            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                            startInfo.WorkingDirectory = ExePath;
                            System.Diagnostics.Process process = new System.Diagnostics.Process();
                            process.StartInfo = startInfo;
                            process.Start();
                            process.WaitForExit();
                            if (process.HasExited)
                            {
                                MessageBox.Show("下载并解压完成!");  //当系统自动结束进程后弹出下载成功提示
                            }

                        }
                    }
                }
            }
            catch
            {
                // Any failure in the loop stops the remaining attachments and shows this message;
                // files already extracted are kept.
                MessageBox.Show("同步定额说明失败！");
            }
        }

        //同步参考价指标基本信息
        private void syncCankaozhi_MouseUp(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show("数据同步可能会持续一段时间，请耐心等候！");
            // The flow is the same again; only the category name and the target folder differ.
            WebServiceSoapClient webServiceSoapClient = new WebServiceSoapClient();
            GridDataResultOfAttachmentCategory attachmentCategories = webServiceSoapClient.GetAttachmentCategoryByToken(MainWindow.LoginUser.token);
            List<AttachmentCategory> attachmentCategoryList = attachmentCategories.items.ToList();
           try
            {
                foreach (AttachmentCategory category in attachmentCategoryList)
                {
                    List<Attachment> attachmentList = category.attachments.ToList();
                    // Selects the category named "指标参考值"; its archives are saved and extracted
                    // into Config.CankaozhiPath.
                    if (category.Name.Equals("指标参考值"))
                    {
                        foreach (Attachment attachment in attachmentList)
                        {
                            string Path = Config.CankaozhiPath;
                            string urlAddress = Config.UrlAddress + attachment.Path;

                            WebClient wc = new WebClient();
                            // Downloading again to the same name replaces the local file before
                            // extraction, and "-y" lets WinRAR overwrite extracted files without
                            // asking.
                            wc.DownloadFile(new Uri(urlAddress), Path + System.IO.Path.GetFileName(urlAddress));

                            string RarName = System.IO.Path.GetFileName(urlAddress);

                            string ExePath = Config.CankaozhiPath;
                            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                            string Rarargument = string.Format("x -y -- \"{0}\" {1}", RarName, Path);
                            startInfo.FileName = "WinRAR.exe";
                            startInfo.Arguments = Rarargument;
                            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                            startInfo.WorkingDirectory = ExePath;
                            System.Diagnostics.Process process = new System.Diagnostics.Process();
                            process.StartInfo = startInfo;
                            process.Start();
                            process.WaitForExit();
                            if (process.HasExited)
                            {
                                MessageBox.Show("下载并解压完成!");  //当系统自动结束进程后弹出下载成功提示
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Shown for any failure inside the loop; earlier downloads are kept.
                MessageBox.Show("同步指标参考值失败！");
            }
        }

        //同步施工规范基本信息
        private void syncShigongguifan_MouseUp(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show("数据同步可能会持续一段时间，请耐心等候！");
            // The same pattern again, this time for the construction-code category.
            WebServiceSoapClient webServiceSoapClient = new WebServiceSoapClient();
            GridDataResultOfAttachmentCategory attachmentCategories = webServiceSoapClient.GetAttachmentCategoryByToken(MainWindow.LoginUser.token);
            List<AttachmentCategory> attachmentCategoryList = attachmentCategories.items.ToList();
           try
            {
                foreach (AttachmentCategory category in attachmentCategoryList)
                {
                    List<Attachment> attachmentList = category.attachments.ToList();
                    // Selects the category named "建筑施工规范"; its files go to
                    // Config.ShigongguifanPath.
                    if (category.Name.Equals("建筑施工规范"))
                    {
                        foreach (Attachment attachment in attachmentList)
                        {
                            string Path = Config.ShigongguifanPath;
                            string urlAddress =Config.UrlAddress + attachment.Path;

                            WebClient wc = new WebClient();
                            wc.DownloadFile(new Uri(urlAddress), Path + System.IO.Path.GetFileName(urlAddress));

                            string RarName = System.IO.Path.GetFileName(urlAddress);

                            string ExePath = Config.ShigongguifanPath;
                            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                            string Rarargument = string.Format("x -y -- \"{0}\" {1}", RarName, Path);
                            startInfo.FileName = "WinRAR.exe";
                            startInfo.Arguments = Rarargument;
                            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                            startInfo.WorkingDirectory = ExePath;
                            System.Diagnostics.Process process = new System.Diagnostics.Process();
                            process.StartInfo = startInfo;
                            process.Start();
                            process.WaitForExit();
                            if (process.HasExited)
                            {
                                MessageBox.Show("下载并解压完成!");  //当系统自动结束进程后弹出下载成功提示
                            }
                        }
                    }
                }
            }
            catch
            {
                // Stops at the first failing attachment and reports it; files handled before it
                // remain.
                MessageBox.Show("同步建筑施工规范失败！");
            }
        }

        //同步其他资料基本信息
        private void syncOther_MouseUp(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show("数据同步可能会持续一段时间，请耐心等候！");
            // The last copy of the attachment flow, for the category named "其他资料".
            WebServiceSoapClient webServiceSoapClient = new WebServiceSoapClient();
            GridDataResultOfAttachmentCategory attachmentCategories = webServiceSoapClient.GetAttachmentCategoryByToken(MainWindow.LoginUser.token);
            List<AttachmentCategory> attachmentCategoryList = attachmentCategories.items.ToList();
          try
            {
                foreach (AttachmentCategory category in attachmentCategoryList)
                {
                    List<Attachment> attachmentList = category.attachments.ToList();
                    if (category.Name.Equals("其他资料"))
                    {
                        foreach (Attachment attachment in attachmentList)
                        {
                            // Config.OthernPath is both the download folder and WinRAR's working
                            // directory, so it must end with a separator for both uses to agree.
                            string Path = Config.OthernPath;
                            string urlAddress = Config.UrlAddress + attachment.Path;

                            WebClient wc = new WebClient();
                            wc.DownloadFile(new Uri(urlAddress), Path + System.IO.Path.GetFileName(urlAddress));

                            string RarName = System.IO.Path.GetFileName(urlAddress);

                            string ExePath = Config.OthernPath;
                            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                            string Rarargument = string.Format("x -y -- \"{0}\" {1}", RarName, Path);
                            startInfo.FileName = "WinRAR.exe";
                            startInfo.Arguments = Rarargument;
                            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                            startInfo.WorkingDirectory = ExePath;
                            System.Diagnostics.Process process = new System.Diagnostics.Process();
                            process.StartInfo = startInfo;
                            process.Start();
                            process.WaitForExit();
                            if (process.HasExited)
                            {
                                MessageBox.Show("下载并解压完成!");  //当系统自动结束进程后弹出下载成功提示
                            }
                        }
                    }
                }
            }
            catch
            {
                // As in the other document handlers, one failure skips the remaining attachments
                // of the category.
                MessageBox.Show("同步其他资料失败！");
            }
        }
        #region ==============================================================================  显示、隐藏按钮
        /// <summary>
        /// The sender must be a Grid. FindName looks the border up in the grid's name scope, and
        /// the result is used unchecked, so a missing border throws NullReferenceException here.
        /// </summary>
        private void syncPicSet_MouseEnter(object sender, MouseEventArgs e)
        {
            Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncPicSetBorder");
            b.Visibility =  Visibility.Visible;
        }

        /// <summary>
        /// The leave handlers check for null before hiding, so a missing border is ignored here
        /// although the matching enter handler would throw.
        /// </summary>
        private void syncPicSet_MouseLeave(object sender, MouseEventArgs e)
        {
            Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncPicSetBorder");
            if (b != null)
            {
                // Hidden keeps the border's layout space, so the button does not resize as the
                // pointer moves in and out.
                b.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Each enter/leave pair follows the same pattern, differing only in the border name that
        /// FindName looks up.
        /// </summary>
        private void syncProject_MouseEnter(object sender, MouseEventArgs e)
        {
            Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncProjectBorder");
            b.Visibility = Visibility.Visible;
        }

        private void syncProject_MouseLeave(object sender, MouseEventArgs e)
        {
            Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncProjectBorder");
            if (b != null)
            {
                b.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Shows the border inside the price-sync grid while the pointer is over it.
        /// </summary>
        private void syncInfoPrice_MouseEnter(object sender, MouseEventArgs e)
        {
            Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncInfoPriceBorder");
            b.Visibility = Visibility.Visible;
        }

        private void syncInfoPrice_MouseLeave(object sender, MouseEventArgs e)
        {
            Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncInfoPriceBorder");
            if (b != null)
            {
                b.Visibility = Visibility.Hidden;
            }

        }

        /// <summary>
        /// Shows the border of the grid whose mouse-up handler downloads the "政策文件" category.
        /// </summary>
        private void syncPolicyDoc_MouseEnter(object sender, MouseEventArgs e)
        {
            Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncPolicyDocBorder");
            b.Visibility = Visibility.Visible;
        }

        private void syncPolicyDoc_MouseLeave(object sender, MouseEventArgs e)
        {
            Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncPolicyDocBorder");
            if (b != null)
            {
                b.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Shows the border of the grid whose mouse-up handler downloads the "定额说明" category.
        /// </summary>
        private void syncDinge_MouseEnter(object sender, MouseEventArgs e)
        {
            Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncDingeBorder");
            b.Visibility = Visibility.Visible;
        }

        private void syncDinge_MouseLeave(object sender, MouseEventArgs e)
        {
            Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncDingeBorder");
            if (b != null)
            {
                b.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Shows the border of the "指标参考值" download grid; the cast assumes that element is a
        /// Border.
        /// </summary>
        private void syncCankaozhi_MouseEnter(object sender, MouseEventArgs e)
        {
            Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncCankaozhiBorder");
            b.Visibility = Visibility.Visible;
        }

        private void syncCankaozhi_MouseLeave(object sender, MouseEventArgs e)
        {
           Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncCankaozhiBorder");
            if (b != null)
            {
                b.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Shows the border of the construction-code grid; as in the other enter handlers, the
        /// border is not checked for null.
        /// </summary>
        private void syncShigongguifan_MouseEnter(object sender, MouseEventArgs e)
        {
           Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncShigongguifanBorder");
            b.Visibility = Visibility.Visible;
        }

        private void syncShigongguifan_MouseLeave(object sender, MouseEventArgs e)
        {
            Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncShigongguifanBorder");
            if (b != null)
            {
                b.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Shows the border for the last grid, the "其他资料" download.
        /// </summary>
        private void syncOther_MouseEnter(object sender, MouseEventArgs e)
        {
            Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncOtherBorder");
            b.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hides that border again, skipping silently when the name is not found.
        /// </summary>
        private void syncOther_MouseLeave(object sender, MouseEventArgs e)
        {
            Grid g = (Grid)sender;
            Border b = (Border)g.FindName("syncOtherBorder");
            if (b != null)
            {
                b.Visibility = Visibility.Hidden;
            }
        }
        #endregion
    }
}
