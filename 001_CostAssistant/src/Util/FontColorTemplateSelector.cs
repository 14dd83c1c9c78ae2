/*
 * Chooses a cell template for a DevExpress grid by how close a project's commit date is. It takes
 * the row behind the cell as Project_Temp, parses its CommitDate and subtracts today's date. If
 * zero days are left, it returns the "RedContentTemplate" resource. If one day is left, it returns
 * "YollowContentTemplate". Both are looked up through the container's FindResource. Any other case
 * falls back to the base selector.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using DevExpress.Xpf.Grid;
using costassistant.model;

namespace costassistant.Util
{
   public class FontColorTemplateSelector:DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            
               GridCellData gcd = item as GridCellData; 
                   // 这种方式可以避免报错  
               Project_Temp temp = (gcd != null && gcd.RowData != null) ? gcd.RowData.Row as Project_Temp : null;
             
            if(temp != null && temp.CommitDate!=null){
                if (gcd != null)
                {  
                    // A CommitDate that DateTime.Parse cannot read raises FormatException, which
                    // is swallowed, so that cell gets the default template.
                    try
                    {
                        DateTime now = DateTime.Now.Date;
                        DateTime commitDate = DateTime.Parse(temp.CommitDate);
                        // Days truncates toward zero: a commit today at 15:00 gives 0 days 15
                        // hours, so Days is 0 (red); tomorrow at 09:00 gives Days 1 (yellow). Past
                        // dates give negative days and fall through.
                        TimeSpan span =  commitDate-now;
                        FrameworkElement fe = container as FrameworkElement;
                        if (fe != null){
                            if (span.Days == 0) 
                            {
                                return fe.FindResource("RedContentTemplate") as DataTemplate;
                            }
                            else if(span.Days == 1)
                            {
                                return fe.FindResource("YollowContentTemplate") as DataTemplate;
                            }
                    }
                    }
                    catch (FormatException e)
                    {
                    }
                }
                return base.SelectTemplate(item, container);
            }
            
          
            return base.SelectTemplate(item, container);
        }
    }
}
