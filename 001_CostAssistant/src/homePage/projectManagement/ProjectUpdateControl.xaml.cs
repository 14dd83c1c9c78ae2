/*
 * Edits one stored project in a form. The constructor fills the pick lists for partners,
 * consigners and info types from SQLite, then initProject loads the project row and its partner
 * rows into the inputs and the bound partner grid. On save, updateProject_MouseUp checks the
 * inputs, then in one transaction deletes the project and its partner mappings and inserts them
 * again under new IDs. It then calls the refresh callback and closes. Each loader opens the shared
 * connection through SqliteHelp and closes it in its own finally block.
 */
using costassistant.Util;
using costassistant.model;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Data.SQLite;
using System.Collections.ObjectModel;

namespace costassistant.homePage.projectManagement
{
    /// <summary>
    /// ProjectUpdateControl.xaml 的交互逻辑
    /// </summary>
    public partial class ProjectUpdateControl
    {
        /// <summary>
        /// The project being edited; its ProjectId picks the rows to load and delete, and its uuid
        /// is written to the new project row.
        /// </summary>
        private Project_Temp projectUpdate;
        /// <summary>
        /// Signature of the callback run after a successful save.
        /// </summary>
        public delegate void RefreshProjectHanlder();
        /// <summary>
        /// Invoked with no null check after commit, so it must be assigned before the user saves;
        /// otherwise the outer catch shows the exception and the form stays open.
        /// </summary>
        public RefreshProjectHanlder refreshProjectHanlder;
        /// <summary>
        /// Bound to partnersList as its ItemsSource; the grid edits these objects in place, and on
        /// save the whole list is written back as the project's partners.
        /// </summary>
        private ObservableCollection<ProjectPartner> projectPartnerList = new ObservableCollection<ProjectPartner>();

        /// <summary>
        /// The three pick lists are filled before initProject writes the stored values into the
        /// same inputs.
        /// </summary>
        public ProjectUpdateControl(Project_Temp projectUpdate)
        {
            try
            {
                InitializeComponent();
                DevExpress.Xpf.Core.ThemeManager.SetThemeName(this, "DXStyle"); 
                this.projectUpdate = projectUpdate;
                loadPartner();
                loadConsigner();
                loadInfoType();
                initProject();

            }
            catch (Exception)
            {
                // Any exception here is swallowed, so the form can open with only part of its data
                // loaded.
                return;
            }
        }

        /// <summary>
        /// Reads the project joined with its info type for the logged-in user, then its non-deleted
        /// partner mappings, into the inputs and projectPartnerList.
        /// </summary>
        public void initProject()
        {
            try
            {
                SQLiteConnection conn = SqliteHelp.getConnection();
                SQLiteCommand cmd = conn.CreateCommand();
                SQLiteDataReader dr = null;
                // Column indexes used below: 1 Name, 2 Consigner, 3 Unit, 4 CommitDate, 5
                // ProgressState, 6 ContractAmount, 7 Payment, 8 SubjectsType, 9 Mark, 10 the info
                // type's Name.
                cmd.CommandText = "SELECT T_Project.ID, T_Project.Name, T_Project.Consigner, T_Project.Unit, T_Project.CommitDate, T_Project.ProgressState, T_Project.ContractAmount, T_Project.Payment, T_Project.SubjectsType, T_Project.Mark, T_InfoType.Name FROM T_Project, T_InfoType WHERE T_Project.DataType = T_InfoType.ID AND T_Project.ID = @projectId AND T_InfoType.UserID = @userId  AND T_Project.UserId = @userId";
                cmd.Parameters.Add(new SQLiteParameter("@projectId", projectUpdate.ProjectId));
                cmd.Parameters.Add(new SQLiteParameter("@userId", MainWindow.LoginUser.ID));
                dr = cmd.ExecuteReader();
                // With no matching row, for example when the info type belongs to another user,
                // the inputs stay empty and no error is shown.
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        projectName_input.Text = dr.GetString(1);
                        consigner_input.Text = dr.GetString(2);
                        chengjiefang_input.Text = dr.GetString(3);
                        dataType_input.Text = dr.GetString(10);
                        // The amounts are read as doubles and shown in the current culture's
                        // default number format.
                        ContractAmount_input.Text = dr.GetDouble(6).ToString();
                        CashBack_input.Text = dr.GetDouble(7).ToString();
                        commitDate_input.Text = dr.GetString(4);
                        progressState_input.Text = dr.GetString(5);
                        subjectsType_input.Text = dr.GetString(8);
                        Comment_input.Text = dr.GetString(9);
                    }
                }
                // The reader must be closed before the same command can run a second query.
                dr.Close();
                cmd.CommandText = "select T_ProjectUserMapping.ID,T_ProjectUserMapping.ProjectUser, T_ProjectUser.Name, Cost, Payment from T_ProjectUser, T_ProjectUserMapping where T_ProjectUser.ID = T_ProjectUserMapping.ProjectUser and T_ProjectUser.IsDel='否' and T_ProjectUserMapping.IsDel='否' and T_ProjectUserMapping.Project=@projectId and T_ProjectUser.UserId = @userId and T_ProjectUserMapping.UserId = @userId";
                // The @projectId and @userId parameters added for the first query stay on the
                // command and are reused here.
                dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Only name, cost and payment are kept; the mapping and partner IDs read
                        // in columns 0 and 1 are not kept, because saving creates new ones.
                        projectPartnerList.Add(new ProjectPartner
                        {

                            partnerName = dr.GetString(2),
                            partnerCost = dr.GetDouble(3),
                            partnerPayment = dr.GetDouble(4)
                        });
                    }
                }
                //为用户添加3条空信息
                  projectPartnerList.Add(new ProjectPartner());
                  projectPartnerList.Add(new ProjectPartner());
                  projectPartnerList.Add(new ProjectPartner());
                // Set after all rows are added, so the grid shows the loaded partners followed by
                // three blank rows.
                partnersList.ItemsSource = projectPartnerList;

            }
            catch (Exception ex)
            {
                // Errors are shown to the user, and the finally block still closes the connection.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                SqliteHelp.closeConnection();
            }
        }

        /// <summary>
        /// Offers every distinct consigner from the user's projects as a ComboBoxItem; errors are
        /// ignored silently.
        /// </summary>
        private void loadConsigner()
        {
            try
            {
                SQLiteConnection conn = SqliteHelp.getConnection();
                try
                {
                    SQLiteCommand cmd = conn.CreateCommand();
                    SQLiteDataReader dr = null;
                    cmd.CommandText = "SELECT DISTINCT(Consigner) from T_Project where UserId = @userId";
                    cmd.Parameters.Add(new SQLiteParameter("@userId", MainWindow.LoginUser.ID));
                    dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            ComboBoxItem item = new ComboBoxItem();
                            item.Content = dr.GetString(0);
                            item.VerticalAlignment = VerticalAlignment.Center;
                            item.VerticalContentAlignment = VerticalAlignment.Center;
                            consigner_input.Items.Add(item);
                        }
                    }
                    // Set after the items are added and applies to the combo box itself, not to
                    // the items.
                    consigner_input.VerticalContentAlignment = VerticalAlignment.Bottom;
                }
                catch (Exception)
                {
                    return;
                }
                finally
                {
                    SqliteHelp.closeConnection();
                }
            }
            catch (Exception)
            {
                return;
            }
        }


        /// <summary>
        /// 加载合伙人
        /// </summary>
        private void loadPartner()
        {
            // Collects the distinct partner names of the user into a plain string list for the
            // partnerEnum editor; a failure shows a message and leaves the list unset.
            try
            {
                List<string> lstInfo = new List<string>();
                SQLiteConnection conn = SqliteHelp.getConnection();
                try
                {
                    SQLiteCommand cmd = conn.CreateCommand();
                    SQLiteDataReader dr = null;
                    cmd.CommandText = "SELECT DISTINCT(Name) from T_ProjectUser where UserId = @userId";
                    cmd.Parameters.Add(new SQLiteParameter("@userId", MainWindow.LoginUser.ID));
                    dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            lstInfo.Add(dr.GetString(0));
                        }
                    }
                    // Assigned even when the query returns nothing, so the editor then gets an
                    // empty list rather than no source.
                    partnerEnum.ItemsSource = lstInfo;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    SqliteHelp.closeConnection();
                }
            }
            catch (Exception)
            {
                return;
            }
        }



        /// <summary>
        /// Fills dataType_input with distinct info type names.
        /// </summary>
        private void loadInfoType()
        {
            List<string> lstInfo = new List<string>();
            try
            {

                SQLiteConnection conn = SqliteHelp.getConnection();
                try
                {
                    SQLiteCommand cmd = conn.CreateCommand();
                    SQLiteDataReader dr = null;
                    // This query has no UserID condition, so names stored for any user are listed.
                    cmd.CommandText = "select DISTINCT(Name) from T_InfoType ";
                    dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            ComboBoxItem item = new ComboBoxItem();
                            item.Content = dr.GetString(0);
                            dataType_input.Items.Add(item);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    SqliteHelp.closeConnection();
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Handles both ownership radio buttons: the one named like chengjiefang_geren empties and
        /// disables the free-text field, and any other one enables it again.
        /// </summary>
        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RadioButton rb = (sender as RadioButton);
                if (rb.Name.Equals(chengjiefang_geren.Name))
                {
                    chengjiefang_input.Text = null;
                    chengjiefang_input.IsEnabled = false;
                }
                else
                {
                    chengjiefang_input.IsEnabled = true;
                }
            }
            catch (Exception)
            {
                return;
            }
        }


        /// <summary>
        /// Validates the form, then replaces the project in one transaction: delete the old project
        /// and its mappings, find or create the info type, insert the project under a new ID, then
        /// insert one partner and one mapping for each complete grid row.
        /// </summary>
        private void updateProject_MouseUp(object sender, RoutedEventArgs e)
        {
            try
            {
                String projectName = projectName_input.Text;
                String chengjiefang = null;
                String consigner = consigner_input.Text;
                String dataType = dataType_input.Text;
                String contractAmount = ContractAmount_input.Text;
                String cashBack = CashBack_input.Text;
                String progressState = progressState_input.Text;
                String subjectType = subjectsType_input.Text;
                String comment = Comment_input.Text;
                String inputDate = DateTime.Now.ToString("yyyy-MM-dd");

                // When the personal option is checked, the logged-in user's Nick replaces the
                // disabled text field.
                if (chengjiefang_geren.IsChecked == true)
                {
                    chengjiefang = MainWindow.LoginUser.Nick;
                }
                else
                {
                    chengjiefang = chengjiefang_input.Text;
                }

                // Every field except the comment is required; only whitespace counts as empty.
                if (String.IsNullOrWhiteSpace(projectName) || String.IsNullOrWhiteSpace(chengjiefang) || String.IsNullOrWhiteSpace(consigner) ||
                    String.IsNullOrWhiteSpace(dataType) || String.IsNullOrWhiteSpace(contractAmount) || String.IsNullOrWhiteSpace(commitDate_input.Text) ||
                    String.IsNullOrWhiteSpace(cashBack) || String.IsNullOrWhiteSpace(progressState) || String.IsNullOrWhiteSpace(subjectType))
                {
                    MessageBox.Show("请输入完整的项目信息！");
                    return;
                }
                try
                {
                    // Only checks that the text parses; the value is parsed again when the
                    // parameters are built.
                    Double.Parse(contractAmount);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("合同金额应该为大于0的数字！");
                    return;
                }
                // Runs before the connection is opened, so an unparseable date reaches the outer
                // catch, which shows the exception message with no transaction started.
                String DateTimeStr = DateTime.Parse(commitDate_input.Text).ToString("yyyy-MM-dd");
                SQLiteConnection conn = SqliteHelp.getConnection();
                SQLiteCommand cmd = conn.CreateCommand();
                SQLiteDataReader dr = null;
                // Every write below shares this transaction, so a failure at any step leaves the
                // old project and mappings in place.
                SQLiteTransaction trans = conn.BeginTransaction();

                try
                {
                    //先将该条数据删除掉
                    cmd.CommandText = "DELETE from T_Project where T_Project.ID = @updateProjectId AND T_Project.UserId = @userId";
                    // These two parameters stay on the command and serve the second DELETE and the
                    // info type lookup as well.
                    cmd.Parameters.Add(new SQLiteParameter("@updateProjectId", projectUpdate.ProjectId));
                    cmd.Parameters.Add(new SQLiteParameter("@userId", MainWindow.LoginUser.ID));
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE from T_ProjectUserMapping where T_ProjectUserMapping.Project = @updateProjectId AND T_ProjectUserMapping.UserId = @userId";
                    cmd.ExecuteNonQuery();
                    // isIn means the info type still has to be created: true when no row matches
                    // the name for this user.
                    var isIn = true;
                    cmd.CommandText = "select * from T_InfoType where Name = @dataType and IsDel = '否' and UserID = @userId";
                    cmd.Parameters.Add(new SQLiteParameter("@dataType", dataType));
                    dr = cmd.ExecuteReader();
                    String dataTypeId = null;
                    if (!dr.HasRows)
                    {
                        isIn = true;
                    }
                    else
                    {
                        isIn = false;
                        while (dr.Read())
                        {
                            // With several matching rows, the ID of the last one read is kept.
                            dataTypeId = dr.GetString(0);
                        }
                    }
                    dr.Close();
                    if (isIn)
                    {
                        // A new ID is a GUID in "N" form, 32 hex digits without hyphens, as for
                        // the project, partner and mapping IDs below.
                        dataTypeId = Guid.NewGuid().ToString("N");
                        cmd.CommandText = "insert into T_InfoType values(@dataTypeId, @dataType, @userId, @isDel)";
                        cmd.Parameters.AddRange(new[]{
                            new SQLiteParameter("@dataTypeId",dataTypeId),
                            new SQLiteParameter("@dataType",dataType),
			                new SQLiteParameter("@userId",MainWindow.LoginUser.ID),
                            new SQLiteParameter("@isDel","否")});

                        cmd.ExecuteNonQuery();
                    }

                    // The project gets a new ID, while uuid is copied from the edited project.
                    String projectID = Guid.NewGuid().ToString("N");
                    // Columns are positional, so the order of values must follow the table's
                    // column order; the literal '' and '否' values fill columns this form does not
                    // edit.
                    cmd.CommandText = "insert into T_Project values (@newProjectId, @projectName, @consigner, @chengjiefang, @commitDate, '', @progressState, @contractAmount, '', @comment, @projectDataTypeId, @subjectType, '', @inputDate, @userId, '否', '否', @cashBack, @uuid)";
                    cmd.Parameters.AddRange(new[]{
                        new SQLiteParameter("@newProjectId",projectID),
                        new SQLiteParameter("@projectName",projectName),
                        new SQLiteParameter("@consigner",consigner),
                        new SQLiteParameter("@chengjiefang",chengjiefang),
                        new SQLiteParameter("@commitDate",DateTimeStr),
                        new SQLiteParameter("@progressState",progressState),
                        new SQLiteParameter("@contractAmount",Double.Parse(contractAmount)),
                        new SQLiteParameter("@comment",comment),
                        new SQLiteParameter("@projectDataTypeId",dataTypeId),
                        new SQLiteParameter("@subjectType",subjectType),
                        new SQLiteParameter("@inputDate",inputDate),
                        new SQLiteParameter("@cashBack",Double.Parse(cashBack)),
                        new SQLiteParameter("@uuid",projectUpdate.uuid)});
                    cmd.ExecuteNonQuery();

                    // The index i counts blank rows too, so the position label reflects where the
                    // row sits in the grid.
                    for (int i = 0; i < projectPartnerList.Count; i++)
                    {
                        {
                            // Rows missing a name, cost or payment are skipped, which is how the
                            // blank rows added for input are left out.
                            if (projectPartnerList[i].partnerName == null || projectPartnerList[i].partnerCost == null || projectPartnerList[i].partnerPayment == null)
                            {
                                continue;
                            }
                            // A new partner row is inserted even when a partner with the same name
                            // already exists.
                            String partnerId = Guid.NewGuid().ToString("N");
                            cmd.CommandText = "insert into T_ProjectUser values(@partnerId, @partnerName, @userid, @isDel)";
                            cmd.Parameters.AddRange(new[]{
                                    new SQLiteParameter("@partnerId",partnerId),
                                    new SQLiteParameter("@partnerName",projectPartnerList[i].partnerName),
			                        new SQLiteParameter("@userid",MainWindow.LoginUser.ID),
                                    new SQLiteParameter("@isDel","否")});

                            cmd.ExecuteNonQuery();

                            String mappingId = Guid.NewGuid().ToString("N");
                            cmd.CommandText = "insert into T_ProjectUserMapping values(@mappingid, @project, @projectUser, @type, @flag, @cost, @state, @userid, @isDel, @payment)";
                            cmd.Parameters.AddRange(new[]{
                                    new SQLiteParameter("@mappingid",mappingId),
                                    new SQLiteParameter("@project",projectID),
			                        new SQLiteParameter("@projectUser",partnerId),
                                    new SQLiteParameter("@type","合伙人"),
                                    new SQLiteParameter("@flag","第"+(i+1)+"负责人"),
                                    new SQLiteParameter("@cost",projectPartnerList[i].partnerCost),
                                    new SQLiteParameter("@state",null),
			                        new SQLiteParameter("@userid",MainWindow.LoginUser.ID),
                                    new SQLiteParameter("@isDel","否"),
                                    new SQLiteParameter("@payment",projectPartnerList[i].partnerPayment)});

                            cmd.ExecuteNonQuery();
                        }
                    }
                    // Only reached when every delete and insert has succeeded.
                    trans.Commit();

                }
                catch (Exception ex)
                {
                    // Undoes the deletes as well, so the original project remains; the connection
                    // is closed by the finally block.
                    trans.Rollback();
                    MessageBox.Show("修改项目信息失败！");
                    return;
                }
                finally
                {
                    SqliteHelp.closeConnection();
                }
                // Reached only after a commit, since the catch above returns.
                MessageBox.Show("修改项目信息完成！");
                refreshProjectHanlder.Invoke();
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Underlines the add-row text on hover; the cast fails and is ignored if the sender is not
        /// a TextBlock.
        /// </summary>
        private void addRow_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                TextBlock tb = (TextBlock)sender;
                tb.TextDecorations = TextDecorations.Underline;
            }
            catch (Exception)
            {
                return;
            }
        }

        private void addRow_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                TextBlock tb = (TextBlock)sender;
                tb.TextDecorations = null;
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Shows the contract amount minus the amount paid back, for example 10000 and 2500 give
        /// 7500.
        /// </summary>
        private void caculateUnbackCash(object sender, RoutedEventArgs e)
        {
            try
            {
                String contractAmount = ContractAmount_input.Text;
                String cashBack = CashBack_input.Text;
                if (String.IsNullOrWhiteSpace(contractAmount) || String.IsNullOrWhiteSpace(cashBack))
                {
                    // Leaves the previous label value unchanged when either field is blank.
                    return;
                }
                UnBackCash_label.Content = (Double.Parse(contractAmount) - Double.Parse(cashBack)).ToString();
            }
            catch (Exception)
            {
                // Text that is not a number clears the label instead of showing an error.
                UnBackCash_label.Content = null;
            }
        }

        /// <summary>
        /// Appends three blank rows; rows still blank at save time are skipped.
        /// </summary>
        private void addRow_MouseUp(object sender, MouseButtonEventArgs e)
        {
            for (int i = 1; i <= 3; i++)
                projectPartnerList.Add(new ProjectPartner());
        }

        /// <summary>
        /// Builds a new context menu on every right click and replaces the previous one on the
        /// table view.
        /// </summary>
        private void partner_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                TableView tableView = (TableView)sender;
                ContextMenu cm = new ContextMenu();
                MenuItem mi_deleteRow = new MenuItem();
                mi_deleteRow.Header = "删除该条数据";
                mi_deleteRow.Click += new RoutedEventHandler(deleteProjectPartner);
                cm.Items.Add(mi_deleteRow);
                tableView.ContextMenu = cm;
            }
            catch (Exception)
            {
                return;
            }
        }
        public void deleteProjectPartner(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Removes the focused grid row from the bound list; the removal takes effect in the
        /// database on save, because save rewrites every mapping from this list.
        /// </summary>
        private void DeleteBarButtonItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            try
            {
                ProjectPartner partner = partnersList.GetFocusedRow() as ProjectPartner;
                // When the focused row is not a ProjectPartner, partner is null and nothing is
                // removed.
                projectPartnerList.Remove(partner);
            }
            catch (Exception)
            {
                return;
            }
        }
    }
}
