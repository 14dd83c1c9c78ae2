/*
 * Shows one project with its type and partners. The constructor first fills the data type combo
 * box with the logged-in user's type names, then reads the project in project_temp and up to five
 * partner rows into the form's boxes. Both reads open a connection through SqliteHelp, release it
 * in finally and show any error in a message box. showInComboBox matches a stored value to an
 * existing item or appends it, so loadInfoType has to run before setData. The label handlers swap
 * a button image and close the window.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using costassistant.Util;
using costassistant.model;
using System.Data.SQLite;
using Microsoft.Win32;

namespace costassistant.homePage.projectManagement
{
    /// <summary>
    /// CheckProjectDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CheckProjectDetailWindow : Window
    {
        /// <summary>
        /// The project to show: the project list sets it before opening this window, and setData
        /// reads it.
        /// </summary>
        public static Project_Temp project_temp;

        public CheckProjectDetailWindow()
        {
            try
            {
                this.InitializeComponent();
                // Type names must be in dataType_input before setData runs, or showInComboBox
                // finds no match and appends the type as a plain string item instead of selecting
                // the existing one.
                loadInfoType();
                setData();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        /// <summary>
        /// Adds one ComboBoxItem per T_InfoType row of the logged-in user whose IsDel is '否'; with
        /// no rows the box keeps only what it already holds. On error the message is shown and
        /// finally still releases the reader, the command and the connection.
        /// </summary>
        private void loadInfoType()
        {
            SQLiteConnection Connection = SqliteHelp.getConnection();
            SQLiteCommand command = null;
            SQLiteDataReader reader = null;
            try
            {
                command = Connection.CreateCommand();
                command.CommandText = "select Name from T_InfoType where T_InfoType.IsDel='否' and T_InfoType.UserID = @userId";
                command.Parameters.AddWithValue("@userId", MainWindow.LoginUser.ID);
                reader = command.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        ComboBoxItem item = new ComboBoxItem();
                        item.Content = reader.GetString(0);
                        this.dataType_input.Items.Add(item);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (command != null)
                    command.Dispose();
                SqliteHelp.closeConnection();
            }
        }
        /// <summary>
        /// Shows project_temp's project and up to five of its partners, read from T_Project and
        /// T_ProjectUserMapping as ProjectUpdateControl.initProject reads them.
        /// </summary>
        private void setData()
        {
            SQLiteConnection Connection = SqliteHelp.getConnection();
            SQLiteCommand command = null;
            SQLiteDataReader reader = null;
            try
            {
                command = Connection.CreateCommand();
                // The join drops the project when its DataType has no T_InfoType row for this
                // user; Read then returns false and every box keeps what the XAML gave it.
                command.CommandText = "SELECT T_Project.Name, T_Project.Consigner, T_Project.Unit, T_Project.CommitDate, T_Project.Text, T_Project.ProgressState, T_Project.ContractAmount, T_Project.Mark, T_Project.SubjectsType, T_Project.Miniature, T_Project.Payment, T_InfoType.Name FROM T_Project, T_InfoType WHERE T_Project.DataType = T_InfoType.ID AND T_Project.ID = @projectId AND T_InfoType.UserID = @userId AND T_Project.UserId = @userId";
                command.Parameters.AddWithValue("@projectId", project_temp.ProjectId);
                command.Parameters.AddWithValue("@userId", MainWindow.LoginUser.ID);
                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    projectName_input.Text = reader.GetString(0);
                    consigner_input.Text = reader.GetString(1);
                    showInComboBox(units_input, reader.GetString(2));
                    commitDate_input.Text = reader.GetString(3);
                    text_input.Text = reader.GetString(4);
                    showInComboBox(progressState_input, reader.GetString(5));
                    // A NULL in any column read here makes its Get call throw; the catch shows the
                    // message and the boxes after it stay unfilled.
                    ContractAmount_input.Text = reader.GetDouble(6).ToString();
                    mark_input.Text = reader.GetString(7);
                    showInComboBox(subjectsType_input, reader.GetString(8));
                    miniature_input.Text = reader.GetString(9);
                    // The payment is matched by its ToString text, so a CashBack item is selected
                    // only if it holds that same text; 1.0 formats as "1", not "1.0".
                    showInComboBox(CashBack_input, reader.GetDouble(10).ToString());
                    showInComboBox(dataType_input, reader.GetString(11));
                }
                // The command is reused, so its reader is closed before it runs again; @projectId
                // and @userId stay bound and serve the second query as well.
                reader.Close();
                command.CommandText = "select T_ProjectUser.Name, Cost, Payment from T_ProjectUser, T_ProjectUserMapping where T_ProjectUser.ID = T_ProjectUserMapping.ProjectUser and T_ProjectUser.IsDel='否' and T_ProjectUserMapping.IsDel='否' and T_ProjectUserMapping.Project=@projectId and T_ProjectUser.UserId = @userId and T_ProjectUserMapping.UserId = @userId";
                reader = command.ExecuteReader();
                TextBox[] names = { partner1Name_input, partner2Name_input, partner3Name_input, partner4Name_input, partner5Name_input };
                TextBox[] costs = { partner1Percentage_input, partner2Percentage_input, partner3Percentage_input, partner4Percentage_input, partner5Percentage_input };
                ComboBox[] payments = { partner1Payment_input, partner2Payment_input, partner3Payment_input, partner4Payment_input, partner5Payment_input };
                // The bound is tested before Read, so a sixth row is never consumed; partners past
                // five are not shown, and with fewer rows the remaining boxes keep their XAML
                // contents.
                for (int i = 0; i < names.Length && reader.Read(); i++)
                {
                    names[i].Text = reader.GetString(0);
                    costs[i].Text = reader.GetDouble(1).ToString();
                    showInComboBox(payments[i], reader.GetDouble(2).ToString());
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (command != null)
                    command.Dispose();
                SqliteHelp.closeConnection();
            }
        }

        /// <summary>
        /// Selects the item showing value, adding it when the box has none.
        /// </summary>
        private static void showInComboBox(ComboBox box, string value)
        {
            // Items may be ComboBoxItems from XAML or loadInfoType, or plain strings added below;
            // a ComboBoxItem is compared by its Content, any other item by itself.
            foreach (object item in box.Items)
            {
                ComboBoxItem comboBoxItem = item as ComboBoxItem;
                if (value.Equals(comboBoxItem == null ? item : comboBoxItem.Content))
                {
                    box.SelectedItem = item;
                    return;
                }
            }
            // Add returns the new index, so the appended value becomes the selection; a box with
            // three items gets "2.5" at index 3 and shows it.
            box.SelectedIndex = box.Items.Add(value);
        }
        /// <summary>
        /// Sets the hovered label's background to the highlighted image; any exception, such as a
        /// sender that isn't a Label, is swallowed.
        /// </summary>
        private void updateProject_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                Label label = (Label)sender;
                ImageBrush b = new ImageBrush();
                b.ImageSource = new BitmapImage(new Uri(@"img\btbg_xuanzhong1.png", UriKind.Relative));
                label.Background = b;

            }
            catch (Exception err)
            { }
        }

        /// <summary>
        /// Puts the normal background image back when the pointer leaves.
        /// </summary>
        private void updateProject_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                Label label = (Label)sender;
                ImageBrush b = new ImageBrush();
                b.ImageSource = new BitmapImage(new Uri(@"img\btbg.png", UriKind.Relative));
                label.Background = b;
            }
            catch (Exception err)
            { }
        }


        /// <summary>
        /// Closes the window; nothing is written back.
        /// </summary>
        private void updateProject_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }
}
