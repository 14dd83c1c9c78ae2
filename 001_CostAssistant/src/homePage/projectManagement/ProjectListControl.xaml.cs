/*
 * Shows the logged-in user's undeleted projects in a grid bound to one ObservableCollection, which
 * loadProject clears and refills. New and edit both open ProjectUpdateControl as a modal dialog
 * whose refresh callback is loadProject, so the grid reloads after a save. View needs a selected
 * row, while the two fee-detail dialogs open without one.
 */
using costassistant.model;
using costassistant.Util;
using DevExpress.Xpf.Core;
using System;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;

namespace costassistant.homePage.projectManagement
{
    /// <summary>
    /// ProjectListControl.xaml 的交互逻辑：登录用户未删除的项目列表
    /// </summary>
    public partial class ProjectListControl : UserControl
    {
        /// <summary>
        /// Bound once as the grid's ItemsSource; loadProject changes its contents but never
        /// replaces it, so the binding stays valid.
        /// </summary>
        private ObservableCollection<Project_Temp> projectData = new ObservableCollection<Project_Temp>();

        public ProjectListControl()
        {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
                projectList.ItemsSource = projectData;
                loadProject();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 加载项目（保存项目后由 refreshProjectHanlder 再次调用）
        /// </summary>
        public void loadProject()
        {
            SQLiteConnection conn = SqliteHelp.getConnection();
            try
            {
                projectData.Clear();
                SQLiteCommand cmd = conn.CreateCommand();
                // Inner join: a project is listed only when IsDel is '否', it belongs to the user,
                // and its DataType matches an info type of that same user. Rows are ordered by
                // CommitDate as stored, ascending.
                cmd.CommandText = "SELECT T_Project.ID, T_Project.Name, T_Project.Consigner, T_Project.Unit, T_Project.CommitDate, T_Project.ProgressState, T_Project.ContractAmount, T_Project.Payment, T_Project.SubjectsType, T_Project.Mark, T_Project.uuid, T_Project.DataType, T_InfoType.Name FROM T_Project, T_InfoType WHERE T_Project.DataType = T_InfoType.ID AND T_Project.IsDel = '否' AND T_Project.UserId = @userId AND T_InfoType.UserID = @userId ORDER BY T_Project.CommitDate ASC";
                // Needs MainWindow.LoginUser; with no user the read fails inside the try and its
                // message is shown.
                cmd.Parameters.Add(new SQLiteParameter("@userId", MainWindow.LoginUser.ID));
                SQLiteDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // A NULL or wrongly typed column makes the Get call throw; rows already added
                    // stay in the list and the error message is shown.
                    projectData.Add(new Project_Temp
                    {
                        ProjectId = dr.GetString(0),
                        Name = dr.GetString(1),
                        Consigner = dr.GetString(2),
                        Unit = dr.GetString(3),
                        CommitDate = dr.GetString(4),
                        ProgressState = dr.GetString(5),
                        ContractAmount = dr.GetDouble(6),
                        Payment = dr.GetDouble(7),
                        SubjectsType = dr.GetString(8),
                        Mark = dr.GetString(9),
                        uuid = dr.GetString(10),
                        DataType = dr.GetString(11),
                        DataTypeName = dr.GetString(12)
                    });
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Closes the shared connection whether or not the read succeeded.
                SqliteHelp.closeConnection();
            }
        }

        /// <summary>
        /// 当前选中的项目；没有选中时提示并返回 null
        /// </summary>
        private Project_Temp focusedProject()
        {
            // Anything that is not a Project_Temp, or no focused row at all, gives null through
            // the as-cast and triggers the prompt.
            Project_Temp project = projectList.GetFocusedRow() as Project_Temp;
            if (project == null)
            {
                MessageBox.Show("请先选择一个项目！");
            }
            return project;
        }

        private void openProjectUpdate(Project_Temp project)
        {
            ProjectUpdateControl projectUpdateControl = new ProjectUpdateControl(project);
            projectUpdateControl.refreshProjectHanlder = loadProject;
            projectUpdateControl.Owner = MainWindow.instance;
            // ShowDialog blocks until the dialog closes, with the main window as owner.
            projectUpdateControl.ShowDialog();
        }

        /// <summary>
        /// 新建项目：新的 Project_Temp 没有 ProjectId，保存时插入一条新项目
        /// </summary>
        private void newProject_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Guid format "N" gives 32 hex digits without hyphens.
                openProjectUpdate(new Project_Temp { uuid = Guid.NewGuid().ToString("N") });
            }
            catch (Exception)
            {
            }
        }

        private void updateProject_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Project_Temp project = focusedProject();
                if (project != null)
                {
                    openProjectUpdate(project);
                }
            }
            catch (Exception)
            {
            }
        }

        private void checkProject_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Project_Temp project = focusedProject();
                if (project != null)
                {
                    // The project reaches the dialog through a static field, which is assigned
                    // before the window is built.
                    CheckProjectDetailWindow.project_temp = project;
                    new CheckProjectDetailWindow { Owner = MainWindow.instance }.ShowDialog();
                }
            }
            catch (Exception)
            {
            }
        }

        private void projectFeeDetail_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Needs no selection: this dialog and the partner dialog open regardless of the
                // focused row.
                new ProjectFeeDetailControl { Owner = MainWindow.instance }.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        private void partnerFeeDetail_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                new PartnerFeeDetailControl { Owner = MainWindow.instance }.ShowDialog();
            }
            catch (Exception)
            {
            }
        }
    }
}
