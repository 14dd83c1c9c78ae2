/*
 * Keeps the drawing-questions grid bound to a static collection seeded with 20 blank rows.
 * GuanwanggongchengliangControl saves and loads this same collection together with its pipe
 * segments, so a file open refills it here. Rows are appended five at a time at the end, or the
 * focused row is removed.
 */
using DevExpress.Xpf.Core;
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace costassistant.toolbox.shizhengsuanliang
{
    /// <summary>
    /// 图纸问题集：对图纸提出的问题和答复，随管网工程量一起保存（GuanwanggongchengliangControl）
    /// </summary>
    public partial class ProblemSetControl : UserControl
    {
        /// <summary>The questions; filled in place, never replaced.</summary>
        public static ObservableCollection<TuzhiWenti> problemSet = new ObservableCollection<TuzhiWenti>();

        /// <summary>
        /// This runs once per application, so reopening the control shows the questions already
        /// entered.
        /// </summary>
        static ProblemSetControl()
        {
            for (int i = 1; i <= 20; i++)
            {
                problemSet.Add(new TuzhiWenti());
            }
        }

        public ProblemSetControl()
        {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
                problemGrid.ItemsSource = problemSet;
            }
            catch (Exception)
            {
            }
        }

        private void addRow_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                for (int i = 1; i <= 5; i++)
                {
                    problemSet.Add(new TuzhiWenti());
                }
            }
            catch (Exception)
            {
            }
        }

        private void DeleteBarButtonItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            try
            {
                // With nothing focused the cast gives null, and Remove(null) finds no match, so
                // nothing changes.
                problemSet.Remove(problemGrid.GetFocusedRow() as TuzhiWenti);
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>图纸问题集的一行：图号、问题、答复</summary>
    [Serializable]
    public class TuzhiWenti
    {
        /// <summary>
        /// All three strings start as null, so seeded and appended rows show as empty.
        /// </summary>
        public string tuhao { get; set; }
        public string wenti { get; set; }
        public string dafu { get; set; }
    }
}
