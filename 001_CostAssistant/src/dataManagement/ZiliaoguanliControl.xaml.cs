/*
 * Routes a tile click by the button's Content text. Three names open the data list window modally,
 * passing the name and the matching Config folder. Every other name replaces mainField's page
 * through MainWindow.instance.
 */
using costassistant.dataManagement.feeStandard;
using costassistant.dataManagement.infoPrice;
using costassistant.dataManagement.picSet;
using costassistant.Util;
using CostAssistant.dataManagement.dataWindow;
using System;
using System.Windows;
using System.Windows.Controls;

namespace costassistant.dataManagement
{
    /// <summary>
    /// 资料管理：图集、信息价、材料对比、收费标准各页放入主窗口；价费调整、指标参考值、建筑施工规范打开资料列表
    /// </summary>
    public partial class ZiliaoguanliControl : UserControl
    {
        public ZiliaoguanliControl()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            {
            }
        }

        private void tile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The Content text is the only key, so changing a tile's label in the XAML changes
                // which branch runs.
                string name = ((Button)e.OriginalSource).Content.ToString();
                string path = name.Equals("价费调整") ? Config.jiafeitiaozhengPath
                    : name.Equals("指标参考值") ? Config.CankaozhiPath
                    : name.Equals("建筑施工规范") ? Config.ShigongguifanPath : null;
                if (path != null)
                {
                    //资料列表：类别名即 T_AttachmentCategory.Name
                    ListWindowForData listWindow = new ListWindowForData();
                    listWindow.Owner = MainWindow.instance;
                    // init receives the name and folder before the dialog is shown.
                    listWindow.init(name, path);
                    listWindow.ShowDialog();
                    return;
                }
                // Any name matched by neither chain falls through to ShoufeibiaozhunControl.
                UserControl page = name.Equals("图集") ? new PicSetListControl()
                    : name.Equals("信息价") ? new InfoPriceControl()
                    : name.Equals("材料对比") ? new CailiaoDuibiControl()
                    : (UserControl)new ShoufeibiaozhunControl();
                // MainWindow.ShowPage is private, so the same clear-then-add is done here through
                // instance.
                MainWindow.instance.mainField.Children.Clear();
                MainWindow.instance.mainField.Children.Add(page);
            }
            catch (Exception)
            {
            }
        }
    }
}
