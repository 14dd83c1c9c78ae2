/*
 * Runs a WPF toolbox panel that gates five paid tools behind a purchase check and offers one
 * template tool without any check. Every purchase decision goes through isBuyThisProduct, which
 * looks up the logged-in user's mapping row for a product name in SQLite and returns whether a row
 * exists, plus its start and end dates. The constructor uses that lookup once to clear the
 * background of each bought tool's purchase element. The click handlers repeat the lookup on every
 * click, so nothing is cached between clicks. Hover handlers swap grid backgrounds between plain
 * and highlighted images, and the detail handlers show fixed descriptions.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using costassistant.toolbox.wanggetufang;
using costassistant.toolbox.shizhengsuanliang;
using costassistant.toolbox.cailiaotiaocha;
using costassistant.toolbox.gangjiegousuanliang;
using System.Data.SQLite;
using costassistant.Util;
using System.Diagnostics;
using CostAssistant.model;
namespace costassistant
{
    /// <summary>
    /// GongjuxiangControl.xaml 的交互逻辑
    /// </summary>
    public partial class GongjuxiangControl
    {
        /// <summary>
        /// Builds the XAML tree first because checkToolIsBuy writes to the named purchase elements
        /// that InitializeComponent creates. Any exception from either step is swallowed, so the
        /// control still constructs, possibly with no purchase element updated.
        /// </summary>
        public GongjuxiangControl()
        {
            try
            {
                InitializeComponent();
                checkToolIsBuy();
            }
            catch (Exception e)
            {

            }
        }
        //根据所买商品，判断是否显示图标
        private void checkToolIsBuy() {
            // Runs five separate queries in a row, and each one opens and closes the connection
            // through isBuyThisProduct. Only the existence of a mapping row matters here: an
            // expired purchase still has isBuy true, so its element is cleared too. The date
            // window is checked only when the user clicks.
            BuyProduct cailiaotiaochaProduct = isBuyThisProduct("材料调差");
            BuyProduct gangjiegouProduct = isBuyThisProduct("钢结构算量");
            BuyProduct shizhengProduct = isBuyThisProduct("市政算量");
            BuyProduct wanggetufangProduct = isBuyThisProduct("网格土方");
            BuyProduct toubiaozhushouProduct = isBuyThisProduct("投标助手");

            // Setting Background to null removes whatever brush the XAML gave the purchase
            // element; products without a row keep that brush.
            if (cailiaotiaochaProduct.isBuy)
                cailiaotiaochaGoumai.Background = null;
            if (gangjiegouProduct.isBuy)
                gangjiegouGoumai.Background = null;
            if (shizhengProduct.isBuy)
                shizhengsuanliangGoumai.Background = null;
            if (wanggetufangProduct.isBuy)
                wanggetufangGoumai.Background = null;
            if (toubiaozhushouProduct.isBuy)
                toubiaozhushouGoumai.Background = null;
        }


        //鼠标事件
        private void shizhengsuanliang_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The cast assumes the handler is attached to a Grid. Any other sender throws
                // InvalidCastException, which the empty catch absorbs, and the background stays as
                // it was.
                Grid grid = (Grid)sender;
                // The 选中 image is the hover state; the matching MouseLeave puts back the plain
                // image with the same base name, so the two paths must stay paired.
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\市政算量选中.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }

        private void shizhengsuanliang_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Restores the plain image, returning the grid to its idle look after
                // shizhengsuanliang_MouseEnter.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\市政算量.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }

        private void gangjiegousuanliang_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Same swap as shizhengsuanliang_MouseEnter, for the 钢结构算量 grid.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\钢结构算量选中.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }
        private void gangjiegousuanliang_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Restores the plain 钢结构算量 image set before the pointer entered.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\钢结构算量.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }

        private void cailiaotiaocha_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Highlight image for the 材料调差 grid, undone by cailiaotiaocha_MouseLeave.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\材料调差选中.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }
        private void cailiaotiaocha_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Plain 材料调差 image; the file name must match the highlight's base name.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\材料调差.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }

        private void wanggetufang_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Highlight image for the 网格土方 grid, paired with wanggetufang_MouseLeave.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\网格土方选中.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }
        private void wanggetufang_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Restores the plain 网格土方 image.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\网格土方.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }
        private void toubiaozhushou_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Highlight image for the 投标助手 grid, paired with toubiaozhushou_MouseLeave.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\投标助手选中.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }
        private void toubiaozhushou_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Restores the plain 投标助手 image.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\投标助手.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }
        /// <summary>
        /// Opens the tool only when a mapping row exists and today falls inside its window. If
        /// there is no row, it asks with a Yes/No box and, on Yes, passes the payment URL built
        /// from Config.baseURL and the user's token to Process.Start. The lookup runs on every
        /// click, so any change to the mapping table takes effect on the next click.
        /// </summary>
        private void shizhengsuanliang_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BuyProduct shizhengProduct = isBuyThisProduct("市政算量");
                if (!shizhengProduct.isBuy) {
                    if (MessageBox.Show("你尚未购买该工具，是否购买？", "提示",MessageBoxButton.YesNo) == MessageBoxResult.Yes) {
                        Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                    }
                    else {
                        return;
                    }
                } else {
                    // Both ends are inclusive and are compared against today's midnight. A
                    // limitTime of 18:00 on the last day still passes, because Now.Date is 00:00
                    // that day. A createTime of 10:00 on the first day fails, because 00:00 is
                    // earlier.
                    if (DateTime.Now.Date >= shizhengProduct.createTime && DateTime.Now.Date <= shizhengProduct.limitTime)
                    {
                        // Opens the tool window obtained from its static getInstance accessor.
                        ShizhengsuanliangWindow.getInstance().ShowWindow();
                    }
                    else {
                        // The expiry prompt shows both ends of the window in yyyy-MM-dd form
                        // before offering renewal through the same payment URL.
                        if (MessageBox.Show("你购买的该工具已经超过使用期限（使用期限为：" + shizhengProduct.createTime.ToString("yyyy-MM-dd") 
                            + "—" + shizhengProduct.limitTime.ToString("yyyy-MM-dd") + "），是否继续购买？", "提示",MessageBoxButton.YesNo) == MessageBoxResult.Yes) {
                            Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                        }
                        else {
                            return;
                        }
                    }

                    
                    
                }
            }
            catch (Exception ee)
            {
            }
        }
        /// <summary>
        /// Same ownership, date-window and payment flow as shizhengsuanliang_MouseUp, keyed on the
        /// 钢结构算量 product name.
        /// </summary>
        private void gangjiegousuanliang_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BuyProduct gangjiegouProduct = isBuyThisProduct("钢结构算量");
                if (!gangjiegouProduct.isBuy)
                {
                    if (MessageBox.Show("你尚未购买该工具，是否购买？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                    }
                    else {
                        return;
                    }
                }
                else
                {
                    // Inclusive day comparison, with the same midnight behaviour as the 市政算量
                    // handler.
                    if (DateTime.Now.Date >= gangjiegouProduct.createTime && DateTime.Now.Date <= gangjiegouProduct.limitTime)
                    {
                        // A current purchase opens GangjiegouWindow through its getInstance
                        // accessor.
                        GangjiegouWindow.getInstance().ShowWindow();
                    }
                    else
                    {
                        if (MessageBox.Show("你购买的该工具已经超过使用期限（使用期限为：" + gangjiegouProduct.createTime.ToString("yyyy-MM-dd") + "—" + gangjiegouProduct.limitTime.ToString("yyyy-MM-dd") + "），是否继续购买？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                        }
                        else {
                            return;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
            }
        }
        /// <summary>
        /// Same gate as the other tool handlers, keyed on 网格土方, and it opens WanggetufangWindow
        /// when the window is current.
        /// </summary>
        private void wanggetufang_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BuyProduct wanggetufangProduct = isBuyThisProduct("网格土方");
                if (!wanggetufangProduct.isBuy)
                {
                    if (MessageBox.Show("你尚未购买该工具，是否购买？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                    }
                    else {
                        return;
                    }
                }
                else
                {
                    // Today must lie between createTime and limitTime, with both ends included.
                    if (DateTime.Now.Date >= wanggetufangProduct.createTime && DateTime.Now.Date <= wanggetufangProduct.limitTime)
                    {
                        WanggetufangWindow.getInstance().ShowWindow();
                    }
                    else
                    {
                        if (MessageBox.Show("你购买的该工具已经超过使用期限（使用期限为：" + wanggetufangProduct.createTime.ToString("yyyy-MM-dd") + "—" + wanggetufangProduct.limitTime.ToString("yyyy-MM-dd") + "），是否继续购买？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                        }
                        else {
                            return;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
            }
        }
        /// <summary>
        /// Same gate keyed on 材料调差, and it opens CailiaotiaochaWindow when the purchase is current.
        /// </summary>
        private void cailiaotiaocha_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BuyProduct cailiaotiaochaProduct = isBuyThisProduct("材料调差");
                if (!cailiaotiaochaProduct.isBuy)
                {
                    if (MessageBox.Show("你尚未购买该工具，是否购买？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                    }
                    else {
                        return;
                    }
                }
                else
                {
                    // Inclusive window check against today's date at midnight.
                    if (DateTime.Now.Date >= cailiaotiaochaProduct.createTime && DateTime.Now.Date <= cailiaotiaochaProduct.limitTime)
                    {
                        CailiaotiaochaWindow.getInstance().ShowWindow();
                    }
                    else
                    {
                        if (MessageBox.Show("你购买的该工具已经超过使用期限（使用期限为：" + cailiaotiaochaProduct.createTime.ToString("yyyy-MM-dd") + "—" + cailiaotiaochaProduct.limitTime.ToString("yyyy-MM-dd") + "），是否继续购买？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                        }
                        else {
                            return;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
            }
        }
        /// <summary>
        /// Public, unlike the other tool handlers. When the purchase is current, it starts an
        /// external executable instead of opening a window inside this process.
        /// </summary>
        public void toubiaozhushou_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BuyProduct toubiaozhushouProduct = isBuyThisProduct("投标助手");
                if (!toubiaozhushouProduct.isBuy)
                {
                    if (MessageBox.Show("你尚未购买该工具，是否购买？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                    }
                    else {
                        return;
                    }
                }
                else
                {
                    // Same inclusive date window as the other tool handlers.
                    if (DateTime.Now.Date >= toubiaozhushouProduct.createTime && DateTime.Now.Date <= toubiaozhushouProduct.limitTime)
                    {
                        // The program is started directly by its relative file name, so a
                        // missing ExcelCompare.exe throws and reaches the inner catch.
                        ProcessStartInfo sInfo = new ProcessStartInfo();
                        sInfo.FileName = "ExcelCompare.exe";

                        try
                        {
                            Process.Start(sInfo);
                        }
                        catch (Exception ex)
                        {
                            // Only the launch failure gets a message; the outer catch still covers
                            // the lookup and the dialogs.
                            MessageBox.Show("抱歉，没有找到相关工具");
                        }
                    }
                    else
                    {
                        if (MessageBox.Show("你购买的该工具已经超过使用期限（使用期限为：" + toubiaozhushouProduct.createTime.ToString("yyyy-MM-dd") + "—" + toubiaozhushouProduct.limitTime.ToString("yyyy-MM-dd") + "），是否继续购买？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                        }
                        else {
                            return;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
            }
        }
        /// <summary>
        /// Returns a fresh BuyProduct whose isBuy starts false and becomes true only when the query
        /// finds a mapping row. A query failure is caught here, so callers see it as not bought and
        /// show the purchase prompt.
        /// </summary>
        public BuyProduct isBuyThisProduct(string productName) {

            BuyProduct product = new BuyProduct();
            product.isBuy = false;
            // The connection is fetched before the try, so an exception from getConnection skips
            // the finally and reaches the caller's own catch.
            SQLiteConnection conn = SqliteHelp.getConnection();
            try
            {
                SQLiteCommand command = conn.CreateCommand();
                SQLiteDataReader dr = null;
                // Joins user, product and mapping tables and matches the product by its Name
                // column. The strings passed in by callers must equal T_Product.Name exactly.
                // Columns come back as ID, Phone, Name, CreateTime, LimitTime, at ordinals 0 to 4.
                command.CommandText = "SELECT T_User.ID, T_User.Phone,"
                 + "T_Product.Name, T_User_Product_Mapping.CreateTime, T_User_Product_Mapping.LimitTime"
                 + " FROM T_User, T_Product, T_User_Product_Mapping"
                 + " WHERE T_User_Product_Mapping.UserID = T_User.ID AND"
                 + " T_User_Product_Mapping.Product = T_Product.ID"
                 + " AND T_Product.Name = @productName and T_User_Product_Mapping.UserID = @userId";
                // Both values are bound as parameters. If MainWindow.LoginUser is null, the
                // resulting exception lands in the catch below and the product reads as not
                // bought.
                command.Parameters.AddWithValue("@productName", productName);
                command.Parameters.AddWithValue("@userId", MainWindow.LoginUser.ID);
                dr = command.ExecuteReader();
                if (dr.HasRows)
                {
                    // Only the first row is read. If several mappings exist for the same user and
                    // product, whichever row SQLite returns first decides, since the query has no
                    // ORDER BY.
                    dr.Read();
                    product.isBuy = true;
                    // Ordinals 3 and 4 are CreateTime and LimitTime, so reordering the select list
                    // would shift them. Both are read as text and parsed by Convert.ToDateTime
                    // with the current culture.
                    product.createTime = Convert.ToDateTime(dr.GetString(3));
                    product.limitTime = Convert.ToDateTime(dr.GetString(4));
                }
                else {
                    product.isBuy = false;
                }
            }
            catch (Exception ee)
            {

            }
            finally
            {
                // Closes through the helper rather than through conn. This runs after a normal
                // return and after a caught exception alike.
                SqliteHelp.closeConnection();
            }
            return product;

        }
        private void xiangxi_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Hover image for the detail elements, paired with xiangxi_MouseLeave.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\xiangxi_xuanzhong.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }
        private void xiangxi_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Restores the plain detail image.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\xiangxi.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }

        private void goumai_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Hover image for the purchase elements, paired with goumai_MouseLeave.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\goumai_xuanzhong.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }
        private void goumai_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Restores the plain purchase image.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\goumai.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }

        /// <summary>
        /// Purchase element handler for 投标助手. Unlike the tool handlers, it opens the payment page
        /// without asking, both when no row exists and when the window has lapsed. It only reports
        /// the dates when the purchase is current.
        /// </summary>
        private void toubiaozhushouGoumai_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BuyProduct toubiaozhushouProduct = isBuyThisProduct("投标助手");
                if (!toubiaozhushouProduct.isBuy)
                {
                    Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                }
                else
                {
                    // Inclusive comparison: today at midnight must not be before createTime or
                    // after limitTime.
                    if (DateTime.Now.Date >= toubiaozhushouProduct.createTime && DateTime.Now.Date <= toubiaozhushouProduct.limitTime)
                    {
                        MessageBox.Show("你已经购买该工具，使用期限为：" + toubiaozhushouProduct.createTime.ToString("yyyy-MM-dd") + "—" + toubiaozhushouProduct.limitTime.ToString("yyyy-MM-dd"));
                    }
                    else
                    {
                        Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                    }
                }
            }
            catch (Exception ee)
            {
            }
        }
        /// <summary>
        /// Same direct-to-payment flow as toubiaozhushouGoumai_MouseUp, keyed on 网格土方.
        /// </summary>
        private void wanggetufangGoumai_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BuyProduct wanggetufangProduct = isBuyThisProduct("网格土方");
                if (!wanggetufangProduct.isBuy)
                {
                    Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                }
                else
                {
                    // A current purchase only gets an informational message; nothing is launched.
                    if (DateTime.Now.Date >= wanggetufangProduct.createTime && DateTime.Now.Date <= wanggetufangProduct.limitTime)
                    {
                        MessageBox.Show("你已经购买该工具，使用期限为：" + wanggetufangProduct.createTime.ToString("yyyy-MM-dd") + "—" + wanggetufangProduct.limitTime.ToString("yyyy-MM-dd"));
                    }
                    else
                    {
                        Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                    }
                }
            }
            catch (Exception ee)
            {
            }
        }

        /// <summary>
        /// Same direct-to-payment flow, keyed on 材料调差.
        /// </summary>
        private void cailiaotiaochaGoumai_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BuyProduct cailiaotiaochaProduct = isBuyThisProduct("材料调差");
                if (!cailiaotiaochaProduct.isBuy)
                {
                    Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                }
                else
                {
                    // Shows the purchased window instead of charging again while it is current.
                    if (DateTime.Now.Date >= cailiaotiaochaProduct.createTime && DateTime.Now.Date <= cailiaotiaochaProduct.limitTime)
                    {
                        MessageBox.Show("你已经购买该工具，使用期限为：" + cailiaotiaochaProduct.createTime.ToString("yyyy-MM-dd") + "—" + cailiaotiaochaProduct.limitTime.ToString("yyyy-MM-dd"));
                    }
                    else
                    {
                        Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                    }
                }
            }
            catch (Exception ee)
            {
            }
        }

        /// <summary>
        /// Same direct-to-payment flow, keyed on 钢结构算量.
        /// </summary>
        private void gangjiegouGoumai_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BuyProduct gangjiegouProduct = isBuyThisProduct("钢结构算量");
                if (!gangjiegouProduct.isBuy)
                {
                    Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                }
                else
                {
                    // The window check mirrors the tool handlers, so a lapsed purchase goes
                    // straight to payment.
                    if (DateTime.Now.Date >= gangjiegouProduct.createTime && DateTime.Now.Date <= gangjiegouProduct.limitTime)
                    {
                        MessageBox.Show("你已经购买该工具，使用期限为：" + gangjiegouProduct.createTime.ToString("yyyy-MM-dd") + "—" + gangjiegouProduct.limitTime.ToString("yyyy-MM-dd"));
                    }
                    else
                    {
                        Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                    }
                }
            }
            catch (Exception ee)
            {
            }
        }

        /// <summary>
        /// Same direct-to-payment flow, keyed on 市政算量.
        /// </summary>
        private void shizhengGoumai_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                BuyProduct shizhengProduct = isBuyThisProduct("市政算量");
                if (!shizhengProduct.isBuy)
                {
                    Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                }
                else
                {
                    // Inclusive window; on its last day the purchase still counts as current.
                    if (DateTime.Now.Date >= shizhengProduct.createTime && DateTime.Now.Date <= shizhengProduct.limitTime)
                    {
                        MessageBox.Show("你已经购买该工具，使用期限为：" + shizhengProduct.createTime.ToString("yyyy-MM-dd") + "—" + shizhengProduct.limitTime.ToString("yyyy-MM-dd"));
                    }
                    else
                    {
                        Process.Start(Config.baseURL + "Pay/Index?token=" + MainWindow.LoginUser.token);
                    }
                }
            }
            catch (Exception ee)
            {
            }
        }
        /// <summary>
        /// Shows a fixed description with no purchase check, so details are available for unbought
        /// tools too.
        /// </summary>
        private void toubiaozhushouXiangxi_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MessageBox.Show("你正在使用的投标助手是一款用于对比招投标数据的软件。主要用于对比EXCEL文档形式的数据，节省您在投标时候检查的时间(具体方法详见操作说明)", "提示");
            }
            catch (Exception ee)
            {
            }
        }
        /// <summary>
        /// Fixed description for 网格土方; it makes no database call.
        /// </summary>
        private void wanggetufangXiangxi_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MessageBox.Show("您正在使用的网格土方是一款基于表格算量的软件，录入网格边长，以及四个点的自然地坪标高和设计标高，自动求出土方量", "提示");
            }
            catch (Exception ee)
            {
            }
        }

        /// <summary>
        /// Fixed description for 材料调差; it makes no database call.
        /// </summary>
        private void cailiaotiaochaXiangxi_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MessageBox.Show("您正在使用的材料调差是一款基于川建造价发（2009）75号文件开发的表格调价。通过把投标单价，施工均价与基准价之间的对比，得出应调材料价格", "提示");

            }
            catch (Exception ee)
            {
            }
        }

        /// <summary>
        /// Fixed description for 钢结构算量; it makes no database call.
        /// </summary>
        private void GangjiegouXiangxi_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MessageBox.Show("您正在使用的钢结构算量是一款基于表格及五金手册的算量软件。录入图纸上钢结构的标注，可以直接求出：钢结构重量，刷油漆面积等等，并按规格型号统计(具体方法详见操作说明)", "提示");

            }
            catch (Exception ee)
            {
            }
        }
        /// <summary>
        /// Fixed description for 市政算量; it makes no database call.
        /// </summary>
        private void shizhengsuanliangXiangxi_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MessageBox.Show("您正在使用的市政算量是一款基于表格的算量工具，录入图纸上的相关数据，可以直接求出：挖方填方，基础用量，管道保温防腐，路面破除恢复等等。", "提示");

            }
            catch (Exception ee)
            {
            }
        }
        /// <summary>
        /// Fixed description for 表格算量, the one tool whose launch handler has no purchase gate.
        /// </summary>
        private void biaogesuanliangXiangxi_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MessageBox.Show("您正在使用的表格算量是一个EXCEL模板，可以列出计算式并自动计算结果。希望为用户带来方便，供无限次下载。", "提示");
            }
            catch (Exception ee)
            {
            }
        }


        /// <summary>
        /// Passes Config.BiaogesuanliangMuban as the argument to explorer.exe without any ownership
        /// lookup. If the launch throws, the user sees a failure message and the handler ends.
        /// </summary>
        private void biaogesuanliang_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ProcessStartInfo sInfo = new ProcessStartInfo();
                sInfo.FileName = "explorer.exe";
                sInfo.Arguments = Config.BiaogesuanliangMuban;

                try
                {
                    // Process.Start throws when the program cannot be started, and the inner catch
                    // turns that into the message.
                    Process.Start(sInfo);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("打开失败！");
                    return;
                }
            }
            catch (Exception ee)
            { 
            
            }
        }

        private void biaogesuanliang_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Hover image for the 表格算量 grid, paired with biaogesuanliang_MouseLeave.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\表格算量选中.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }

        private void biaogesuanliang_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Restores the plain 表格算量 image when the pointer leaves.
                Grid grid = (Grid)sender;
                grid.Background = new ImageBrush(new BitmapImage(new Uri("img\\表格算量.png", UriKind.Relative)));
            }
            catch (Exception ee)
            {

            }
        }
    }
}
