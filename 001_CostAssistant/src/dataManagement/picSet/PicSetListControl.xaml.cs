/*
 * Drives a menu of drawing-set series tiles shown inside the main window. Each tile is a Grid
 * whose background swaps between a resting image and a 选中 image on mouse enter and leave. Its
 * mouse-up opens a modal InfoListWindows, owned by MainWindow.instance and initialised with a
 * title and that series' folder from Config. A back link replaces the main window's mainField
 * content with a new ZiliaoguanliControl, and text links underline while hovered. Every handler
 * catches and discards any exception, so a failure leaves the display unchanged without notice.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using costassistant.Util;


namespace costassistant.dataManagement.picSet
{
    /// <summary>
    /// PicSetListControl.xaml 的交互逻辑
    /// </summary>
    public partial class PicSetListControl : UserControl
    {
        /// <summary>
        /// The theme is set on this control after its XAML loads. If either step throws, the
        /// message is shown and construction still completes.
        /// </summary>
        public PicSetListControl()
        {
            try
            {
                InitializeComponent();
                ThemeManager.SetThemeName(this, "DXStyle");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Each series has a MouseEnter/MouseLeave pair that must name the same base image, one
        /// with the 选中 suffix, or the tile will not return to its resting look.
        /// </summary>
        private void g03_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // The cast assumes the handler is attached to a Grid. Any other sender throws, and
                // the catch leaves the background as it was.
                Grid  g = (Grid )sender;
                // A new BitmapImage and ImageBrush are built on every hover. The background is
                // replaced only once both are built, so a construction failure keeps the old one.
                g.Background = new ImageBrush(new BitmapImage(new Uri(@"img\03G系列选中.png", UriKind.Relative)));

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Puts back the resting image for the 03G tile, undoing g03_MouseEnter.
        /// </summary>
        private void g03_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Grid  g = (Grid )sender;
                g.Background = new ImageBrush(new BitmapImage(new Uri(@"img\03G系列.png", UriKind.Relative)));

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same pattern for the 11G tile; g11_MouseLeave restores its resting image.
        /// </summary>
        private void g11_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Grid  g = (Grid )sender;
                g.Background = new ImageBrush(new BitmapImage(new Uri(@"img\11G系列选中.png", UriKind.Relative)));

            }
            catch (Exception ex)
            {
            }
        }

        private void g11_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Grid  g = (Grid )sender;
                g.Background = new ImageBrush(new BitmapImage(new Uri(@"img\11G系列.png", UriKind.Relative))); 
             
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same hover pattern for the 西南J tile, paired with jXinan_MouseLeave.
        /// </summary>
        private void jXinan_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Grid  g = (Grid)sender;
                g.Background = new ImageBrush(new BitmapImage(new Uri(@"img\西南J系列选中.png", UriKind.Relative)));

            }
            catch (Exception ex)
            {
            }
        }

        private void jXinan_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Grid  g = (Grid)sender;
                g.Background = new ImageBrush(new BitmapImage(new Uri(@"img\西南J系列.png", UriKind.Relative)));

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same hover pattern for the 西南G tile, paired with gXinan_MouseLeave.
        /// </summary>
        private void gXinan_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Grid  g = (Grid)sender;
                g.Background = new ImageBrush(new BitmapImage(new Uri(@"img\西南G系列选中.png", UriKind.Relative)));

            }
            catch (Exception ex)
            {
            }
        }

        private void gXinan_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Grid  g = (Grid)sender;
                g.Background = new ImageBrush(new BitmapImage(new Uri(@"img\西南G系列.png", UriKind.Relative)));

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same hover pattern for the 其他 tile, paired with other_MouseLeave.
        /// </summary>
        private void other_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Grid  g = (Grid)sender;
                g.Background = new ImageBrush(new BitmapImage(new Uri(@"img\其他系列选中.png", UriKind.Relative)));

            }
            catch (Exception ex)
            {
            }
        }

        private void other_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Grid  g = (Grid)sender;
                g.Background = new ImageBrush(new BitmapImage(new Uri(@"img\其他系列.png", UriKind.Relative)));

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens the list for the 其他 series. Owner is set and init is called before ShowDialog, so
        /// the window opens over the main window with its title and folder already given.
        /// ShowDialog blocks here until the window closes.
        /// </summary>
        private void other_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                InfoListWindows listWindow = new InfoListWindows();
                listWindow.Owner = MainWindow.instance;
                listWindow.init("其他系列图集", Config.TujiPath_other);
                listWindow.ShowDialog();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same as other_MouseUp but for the 03G series folder. A new window is created on each
        /// click, so nothing carries over between openings.
        /// </summary>
        private void g03_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {              
                InfoListWindows listWindow = new InfoListWindows();
                listWindow.Owner = MainWindow.instance;
                listWindow.init("03G系列图集", Config.TujiPath_03G);
                listWindow.ShowDialog();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same flow for 11G. Config.TujiPath_11G is read at click time, so a changed setting takes
        /// effect on the next click.
        /// </summary>
        private void g11_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                InfoListWindows listWindow = new InfoListWindows();
                listWindow.Owner = MainWindow.instance;
                listWindow.init("11G系列图集", Config.TujiPath_11G);
                listWindow.ShowDialog();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same flow for the 西南J folder.
        /// </summary>
        private void jXinan_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                InfoListWindows listWindow = new InfoListWindows();
                listWindow.Owner = MainWindow.instance;
                listWindow.init("西南J系列图集", Config.TujiPath_xinanJ);
                listWindow.ShowDialog();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same flow for the 西南G folder.
        /// </summary>
        private void gXinan_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                InfoListWindows listWindow = new InfoListWindows();
                listWindow.Owner = MainWindow.instance;
                listWindow.init("西南G系列图集", Config.TujiPath_xinanG);
                listWindow.ShowDialog();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Navigates back by emptying mainField first and then adding a fresh ZiliaoguanliControl,
        /// so the panel holds only that one child. This control is dropped from the panel, and no
        /// earlier state of the target control is kept.
        /// </summary>
        private void Back_StackPanle_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try 
			{	        
			    MainWindow.instance.mainField.Children.Clear();
                MainWindow.instance.mainField.Children.Add(new ZiliaoguanliControl());
			}
			catch (Exception ex)
			{
			}
            

        }

        /// <summary>
        /// Shared by the text links: underline while the pointer is over the TextBlock.
        /// </summary>
        private void TextBlock_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                TextBlock text = (TextBlock)sender;
                text.TextDecorations = TextDecorations.Underline;
            }
            catch (Exception ex)
            {
            }
        }

        private void TextBlock_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                TextBlock text = (TextBlock)sender;
                // Null removes all decorations, not just the underline, so any decoration set in
                // XAML is lost after the first hover.
                text.TextDecorations = null ;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same flow for the 16G folder; its tile uses g16_MouseEnter and g16_MouseLeave below.
        /// </summary>
        private void g16_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {                
                InfoListWindows listWindow = new InfoListWindows();
                listWindow.Owner = MainWindow.instance;
                listWindow.init("16G系列图集", Config.TujiPath_16G);
                listWindow.ShowDialog();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Hover pair for the 16G tile, following the same two-image pattern as the other tiles.
        /// </summary>
        private void g16_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Grid  g = (Grid )sender;
                g.Background = new ImageBrush(new BitmapImage(new Uri(@"img\16G系列选中.png", UriKind.Relative)));

            }
            catch (Exception ex)
            {
            }
        }

        private void g16_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Grid  g = (Grid )sender;
                g.Background = new ImageBrush(new BitmapImage(new Uri(@"img\16G系列.png", UriKind.Relative))); 
             
            }
            catch (Exception ex)
            {
            }
        }
    }
}
