/*
 * Chooses the content template for a DevExpress grid cell from how many whole days a Project_Temp
 * row's commit date lies ahead of today. A difference of 0 gives the RedConboBoxContentTemplate
 * resource and 1 gives YollowConboBoxContentTemplate; any other case, including a row with no
 * commit date, falls back to the base selector.
 */
using costassistant.model;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Controls;

namespace costassistant.Util
{
    public class FontColorTemplateConboBoxSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            GridCellData cell = (item as GridCellData);
            Project_Temp row = cell == null || cell.RowData == null ? null : cell.RowData.Row as Project_Temp;
            if (row == null || row.CommitDate == null)
                return base.SelectTemplate(item, container);
            if (cell != null)
            {
                try
                {
                    DateTime endDate = DateTime.Now.Date;
                    // The value goes through ToString and back, so text that does not parse throws
                    // FormatException, which is caught so the default template is used.
                    DateTime commitDate = DateTime.Parse(row.CommitDate.ToString());
                    // Days truncates toward zero, so a commit at 18:00 yesterday gives -0.25 days
                    // and counts as 0 (red), while a commit at any time tomorrow counts as 1.
                    TimeSpan timeSpan = commitDate - endDate;

                    FrameworkElement ele = container as FrameworkElement;
        
                    if (ele != null)
                    {
                        if (timeSpan.Days == 0)
                        {
                            return ele.FindResource("RedConboBoxContentTemplate") as DataTemplate;
                        }
                        else if (timeSpan.Days == 1)
                        { 
                            return ele.FindResource("YollowConboBoxContentTemplate") as DataTemplate;
                        }
                    }
                }
                catch (FormatException)
                { 
                }
            }
            return base.SelectTemplate(item, container);      
        }
    }
}
