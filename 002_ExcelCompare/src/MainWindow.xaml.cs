/*
 * Loads two item lists from spreadsheet files and shows them side by side, marking in red each
 * cell whose value differs from the cell in the same row and column of the other list. A file
 * button asks for an .xls file and opens a modal ConfigWindow, giving it the path and the slot
 * number 1 or 2. initData stores a list in its slot and reruns Compare, which clears every flag,
 * pairs the rows by index, sets the per-field error flags on ProjectItem and then rebinds both
 * grids. The seven DataTemplateSelector classes below read those flags while cells are built and
 * choose a red or a black template for each cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using Microsoft.Win32;
using System.Windows.Controls.Primitives;

namespace ExcelCompare
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : DXWindow
    {
        /// <summary>
        /// Slot 1 and slot 2 start empty, not null, because Compare enumerates both lists and reads
        /// both counts even when only one file has been loaded.
        /// </summary>
        private List<ProjectItem> dataList1;
        private List<ProjectItem> dataList2;

        /// <summary>
        /// Set by the constructor, so it points to the most recently built window and can be
        /// reached without passing a reference around.
        /// </summary>
        public static MainWindow instance;
        


        public MainWindow()
        {
            InitializeComponent();
            // The DevExpress theme is set only after InitializeComponent has created the window's
            // content.
            DevExpress.Xpf.Core.ThemeManager.SetThemeName(this, "DXStyle");
            instance = this;
            dataList1 = new List<ProjectItem>();
            dataList2 = new List<ProjectItem>();
        }
        /// <summary>
        /// 导入Items
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="index"></param>
        public void initData(List<ProjectItem> dataList, int index)
        {
            if (index == 1)
            {
                dataList1 = dataList;
                
            }
            else if (index == 2)
            {
                
                dataList2 = dataList;
            }
            // Runs after every import, so loading a new file into one slot reflags the rows of
            // both slots.
            Compare();

        }
        private void File1_Btn_Click(object sender, RoutedEventArgs e)
        {
            // Any exception raised while picking the file or while setting up and showing
            // ConfigWindow is reported in a message box owned by this window.
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "打开文件";
                ofd.Filter = "Excel文件|*.xls";
                // ShowDialog returns a nullable bool, and comparing it with true treats a
                // cancelled dialog and a null result alike, so no ConfigWindow opens.
                if (ofd.ShowDialog() == true)
                {
                    ConfigWindow win = new ConfigWindow();
                    // With this window as Owner, the modal ConfigWindow stays in front of it.
                    // ShowDialog blocks here until it closes.
                    win.Owner = this;
                    // The 1 selects the left slot. File2_Btn_Click differs only in passing 2.
                    win.init(ofd.FileName, 1);
                    win.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
            
        }

        private void File2_Btn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "打开文件";
                ofd.Filter = "Excel文件|*.xls";
                if (ofd.ShowDialog() == true)
                {
                    ConfigWindow win = new ConfigWindow();
                    win.Owner = this;
                    win.init(ofd.FileName, 2);
                    win.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
           
        }

        /// <summary>
        /// Compares the two slots row by row and sets the seven error flags that the template
        /// selectors turn into red text. If either list is empty, no flag is set after the reset,
        /// so every cell shows black.
        /// </summary>
        private void Compare()
        {
            // Each comparison marks only its own differences: the flags of the last one go first.
            foreach (ProjectItem item in dataList1.Concat(dataList2))
            {
                item.NoError = item.ProjectNameError = item.ProjectLiangError = item.UnitError = false;
                item.ProjectContentError = item.ProjectTxError = item.MarkError = false;
            }
            //比较两个导入值
            if (dataList1.Count > 0 && dataList2.Count > 0)
            {
                // The loop runs to the longer list, so rows without a partner are still visited.
                // For example, with 5 and 3 rows, maxCount is 5. Rows 0 to 2 are compared field by
                // field, and rows 3 and 4 of slot 1 have no partner.
                int maxCount = dataList1.Count < dataList2.Count ? dataList2.Count : dataList1.Count;
                for (var i = 0; i < maxCount; i++)
                {
                    // A null here means the other list has no row at this index.
                    ProjectItem item = null;
                    ProjectItem item2 = null;
                    if (i < dataList1.Count)
                    {
                        item = dataList1[i];
                    }

                    if (i < dataList2.Count)
                    {
                        item2 = dataList2[i];
                    }
                    if (item != null && item2 != null)
                    {
                        // A field counts as equal when both values are the same; a blank cell (null)
                        // on both sides is equal too, so it is not shown in red.
                        if(item.No == item2.No)//判断两个是不是相等
                        {

                        }
                        else
                        {
                            item.NoError = true;
                            item2.NoError = true;
                        }
                        if (item.ProjectName == item2.ProjectName)//判断两个是不是相等
                        {

                        }
                        else
                        {
                            item.ProjectNameError = true;
                            item2.ProjectNameError = true;
                        }
                        if (item.ProjectLiang == item2.ProjectLiang)//判断两个是不是相等
                        {

                        }
                        else
                        {
                            item.ProjectLiangError = true;
                            item2.ProjectLiangError = true;
                        }
                        if (item.Unit == item2.Unit)//判断两个是不是相等
                        {

                        }
                        else
                        {
                            item.UnitError = true;
                            item2.UnitError = true;
                        }
                        if (item.ProjectContent == item2.ProjectContent)//判断两个是不是相等
                        {

                        }
                        else
                        {
                            item.ProjectContentError = true;
                            item2.ProjectContentError = true;
                        }
                        if (item.ProjectTx == item2.ProjectTx)//判断两个是不是相等
                        {

                        }
                        else
                        {
                            item.ProjectTxError = true;
                            item2.ProjectTxError = true;
                        }
                        if (item.Mark == item2.Mark)//判断两个是不是相等
                        {

                        }
                        else
                        {
                            item.MarkError = true;
                            item2.MarkError = true;
                        }
                    }
                    else
                    {
                        // Only one side can be null here, since the loop bound never passes both
                        // counts. Every field of the unpaired row is flagged, so the whole row
                        // shows red.
                        if (item != null)
                        {
                            item.NoError = true;
                            item.ProjectNameError = true;
                            item.ProjectLiangError = true;
                            item.UnitError = true;
                            item.ProjectContentError = true;
                            item.ProjectTxError = true;
                            item.MarkError = true;
                        }
                        else if (item2 != null)
                        {
                            item2.NoError = true;
                            item2.ProjectNameError = true;
                            item2.ProjectLiangError = true;
                            item2.UnitError = true;
                            item2.ProjectContentError = true;
                            item2.ProjectTxError = true;
                            item2.MarkError = true;
                        }
                    }
                }
            }

            // The grids are bound after the flags are set so that the template selectors read the
            // final flag values when the cells are created; a grid whose list was already bound
            // gets the same list again, which rebuilds nothing, so Refresh makes its cells anew.
            dataGrid1.ItemsSource = dataList1;
            // The list in each slot is bound as it stands, so a replaced list takes the place of
            // the old one in the grid.
            dataGrid2.ItemsSource = dataList2;
            dataGrid1.Items.Refresh();
            dataGrid2.Items.Refresh();
        }

        private void dataGrid1_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            
        }
    }
    /// <summary>
    /// Picks the template for the No column: red when NoError is set, and black otherwise,
    /// including for items that are not ProjectItem. FindResource searches upward from the cell
    /// container, so both keys must be defined in a resource scope that the cell can reach, or WPF
    /// throws. If the container is not a FrameworkElement, it falls back to the base selector.
    /// </summary>
    public class NoSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            if (element != null)
            {
                ProjectItem projectItem = item as ProjectItem;
                if (projectItem != null && projectItem.NoError)
                {
                    return element.FindResource("NoRed_DataTemplate") as DataTemplate;//获取红色字体
                }
                else
                {
                    return element.FindResource("NoBlack_DataTemplate") as DataTemplate;//获取黑色字体
                }
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Works the same way as NoSelector but reads ProjectNameError and the ProjectName template
    /// keys.
    /// </summary>
    public class ProjectNameSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            if (element != null)
            {
                ProjectItem projectItem = item as ProjectItem;
                if (projectItem != null && projectItem.ProjectNameError)
                {
                    return element.FindResource("ProjectNameRed_DataTemplate") as DataTemplate;//获取红色字体
                }
                else
                {
                    return element.FindResource("ProjectNameBlack_DataTemplate") as DataTemplate;//获取黑色字体
                }
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Works the same way as NoSelector but reads ProjectLiangError and the ProjectLiang template
    /// keys.
    /// </summary>
    public class ProjectLiangSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            if (element != null)
            {
                ProjectItem projectItem = item as ProjectItem;
                if (projectItem != null && projectItem.ProjectLiangError)
                {
                    return element.FindResource("ProjectLiangRed_DataTemplate") as DataTemplate;//获取红色字体
                }
                else
                {
                    return element.FindResource("ProjectLiangBlack_DataTemplate") as DataTemplate;//获取黑色字体
                }
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Works the same way as NoSelector but reads UnitError and the Unit template keys.
    /// </summary>
    public class UnitSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            if (element != null)
            {
                ProjectItem projectItem = item as ProjectItem;
                if (projectItem != null && projectItem.UnitError)
                {
                    return element.FindResource("UnitRed_DataTemplate") as DataTemplate;//获取红色字体
                }
                else
                {
                    return element.FindResource("UnitBlack_DataTemplate") as DataTemplate;//获取黑色字体
                }
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Works the same way as NoSelector but reads ProjectContentError and the ProjectContent
    /// template keys.
    /// </summary>
    public class ProjectContentSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            if (element != null)
            {
                ProjectItem projectItem = item as ProjectItem;
                if (projectItem != null && projectItem.ProjectContentError)
                {
                    return element.FindResource("ProjectContentRed_DataTemplate") as DataTemplate;//获取红色字体
                }
                else
                {
                    return element.FindResource("ProjectContentBlack_DataTemplate") as DataTemplate;//获取黑色字体
                }
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Works the same way as NoSelector but reads ProjectTxError and the ProjectTx template keys.
    /// </summary>
    public class ProjectTxSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            if (element != null)
            {
                ProjectItem projectItem = item as ProjectItem;
                if (projectItem != null && projectItem.ProjectTxError)
                {
                    return element.FindResource("ProjectTxRed_DataTemplate") as DataTemplate;//获取红色字体
                }
                else
                {
                    return element.FindResource("ProjectTxBlack_DataTemplate") as DataTemplate;//获取黑色字体
                }
            }
            return base.SelectTemplate(item, container);
        }
    }
    /// <summary>
    /// Works the same way as NoSelector but reads MarkError and the Mark template keys.
    /// </summary>
    public class MarkSelector : DataTemplateSelector
    {
        /// <summary>
        /// The selector runs only when a cell is created, so a flag that changes later shows up
        /// only after the grid rebuilds its cells, as Compare forces with Refresh.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            if (element != null)
            {
                ProjectItem projectItem = item as ProjectItem;
                if (projectItem != null && projectItem.MarkError)
                {
                    return element.FindResource("MarkRed_DataTemplate") as DataTemplate;//获取红色字体
                }
                else
                {
                    return element.FindResource("MarkBlack_DataTemplate") as DataTemplate;//获取黑色字体
                }
            }
            return base.SelectTemplate(item, container);
        }
    }
}
