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
        /// Shared by all instances through a static field; nothing shown sets or reads it.
        /// </summary>
        public static Project_Temp project_temp;

        public CheckProjectDetailWindow()
        {
            try
            {
                this.InitializeComponent();
                loadInfoType();
                setData();
            }
            catch (Exception err)
            { }
        }
        /// <summary>
        /// Fills the document-type combo with this user's type names that are not marked deleted.
        /// Items are appended, so calling this again would add duplicates.
        /// </summary>
        private void loadInfoType()
        {
            SQLiteConnection Connection = SqliteHelp.getConnection();
            try
            {
                SQLiteCommand command = Connection.CreateCommand();
                SQLiteDataReader reader = null;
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
                SqliteHelp.closeConnection();
            }
        }
        private void setData()
        {
         
        }
        /// <summary>
        /// Swaps in the highlighted background; the path is relative, so the image must be
        /// resolvable from the window's base URI.
        /// </summary>
        private void updateProject_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                Label register_ = (Label)sender;
                ImageBrush b = new ImageBrush();
                b.ImageSource = new BitmapImage(new Uri(@"img\btbg_xuanzhong1.png", UriKind.Relative));
                register_.Background = b;

            }
            catch (Exception err)
            { }
        }

        /// <summary>
        /// Restores the background that the XAML sets.
        /// </summary>
        private void updateProject_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                Label register_ = (Label)sender;
                ImageBrush b = new ImageBrush();
                b.ImageSource = new BitmapImage(new Uri(@"img\btbg.png", UriKind.Relative));
                register_.Background = b;
            }
            catch (Exception err)
            { }
        }


        private void updateProject_MouseUp(object sender, MouseButtonEventArgs e)
        {
           
        }
    }
}
