/*
 * Runs a five-step help walkthrough. GetStepInfo fills the steps list, init shows the page with
 * StepIndex 0, and the Next and Back handlers move the shared index field by one. Each move looks
 * up the page whose StepIndex matches and loads its title, description and relative image path
 * into the controls. StepCount is fixed from the list size in init, and Next compares index with
 * it to switch its label to "Finish" and then close the window. A check box writes the IsShowStep
 * app setting to the executable's config file, and hover handlers swap the label backgrounds.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Configuration;
namespace WelriVex
    
{
    /// <summary>
    /// StepByStepWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StepByStepWindow : Window
    {
        /// <summary>
        /// Copied from steps.Count in init; Next compares index with it to decide when to show
        /// Finish and when to close.
        /// </summary>
        public int StepCount = 0;
        /// <summary>
        /// Pages are found by their StepIndex, not by their position in this list.
        /// </summary>
        public List<StepInfo> steps = new List<StepInfo>();
        /// <summary>
        /// StepIndex of the page on screen; Next and Back change it by one before they search for
        /// the matching page.
        /// </summary>
        public int index = 0;
        public StepByStepWindow()
        {
            try
            {
                // The steps must exist before init runs, and init needs the named controls that
                // InitializeComponent creates, so these calls keep this order; any exception is
                // swallowed and the window opens with whatever was set.
                GetStepInfo();
                InitializeComponent();
                init();
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
public void init()
        {
            try
            {
                StepCount = steps.Count;
                for(int i=0;i<steps.Count;i++)
               {
                    // Only the page with StepIndex 0 is shown at start, wherever it sits in the
                    // list; if no page has 0, the controls stay empty but Back is still disabled.
                    if(steps[i].StepIndex==0)
                    {
                        Title_label.Content = steps[i].Title;
                        Decription_textBlock.Text = steps[i].Description;
                        // A bad image path throws here, and the catch then skips disabling Back.
                        Box_Image.Source = new BitmapImage(new Uri(steps[i].ImgPath, UriKind.Relative));
                        index = steps[i].StepIndex;
                        break;
                    }
               }
                // On the first page there is nothing to go back to.
                Back_Label.IsEnabled = false;
            }
            catch (Exception e)
            { }
        }
        /// <summary>
        /// 窗体移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws if the left button is not down, which the empty catch absorbs.
                this.DragMove();
            }
            catch (Exception p)
            {
                
            }
        }
        /// <summary>
        /// 背景颜色修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Back_Label_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Hover feedback: the label goes transparent while the pointer is over it and gets
                // its fixed colour back on leave.
                Back_Label.Background = System.Windows.Media.Brushes.Transparent;

            }
            catch (Exception p)
            {

            }
        }
        private void Back_Label_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Restores the resting background from the ARGB string; the Next label uses the
                // same value.
                Back_Label.Background = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#FFCCCDD3"));
            }
            catch (Exception p)
            {
                
            }
        }
        private void Next_Label_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                Next_Label.Background = System.Windows.Media.Brushes.Transparent;
            }
            catch (Exception p)
            {
                
            }
        }
        private void Next_Label_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                Next_Label.Background = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#FFCCCDD3"));
            }
            catch (Exception p)
            {
                
            }
        }
        /// <summary>
        /// 创建帮助文档信息
        /// </summary>
        public void GetStepInfo()
        {
            // The five pages get StepIndex 0 to 4 with no gaps, because Next and Back step by one;
            // a missing number would leave the view unchanged for one click.
            StepInfo step1 = new StepInfo();
            StepInfo step2 = new StepInfo();
            StepInfo step3 = new StepInfo();
            StepInfo step4 = new StepInfo();
            StepInfo step5 = new StepInfo();

            step1.Title = "欢迎使用易建造价助手";
            step1.Description = "欢迎使用易建造价助手";
            step1.StepIndex = 0;
            step1.ImgPath = "img/启动页.png";

            step2.Title = "1.录入工程进行管理";
            step2.Description = "1.录入工程进行管理";
            step2.StepIndex = 1;
            step2.ImgPath = "img/1.录入工程进行管理.png";


            step3.Title = "2.查询资料";
            step3.Description = "2.查询资料";
            step3.StepIndex = 2;
            step3.ImgPath = "img/2.查询资料.png";

            step4.Title = "3.购买工具";
            step4.Description = "3.购买工具";
            step4.StepIndex = 3;
            step4.ImgPath = "img/3.购买工具.png";

            step5.Title = "4.数据同步";
            step5.Description = "4.数据同步";
            step5.StepIndex = 4;
            step5.ImgPath = "img/4.数据同步.png";

            // List order matches StepIndex here, but the lookups search by StepIndex, so the order
            // is not required.
            steps.Add(step1);
            steps.Add(step2);
            steps.Add(step3);
            steps.Add(step4);
            steps.Add(step5);
        }
        /// <summary>
        /// 显示下一步帮助信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Next_Label_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Any forward move leaves a page to return to.
                Back_Label.IsEnabled = true;
                index++;
                // With five pages StepCount is 5: clicks one to four show pages 1 to 4, the fifth
                // click makes index 5, which sets Finish and matches no page so page 4 stays, and
                // the sixth makes index 6 and closes.
                if (index==StepCount )
                {
                    Next_Label.Content = "Finish";
                    
                }
                else if(index==StepCount+1)
                    this.Close();

                // After Close, or at index 5, no page matches and the controls keep their content.
                for (int i = 0; i < steps.Count; i++)
                {
                    if (steps[i].StepIndex == index )
                    {
                        Title_label.Content = steps[i].Title;
                        Decription_textBlock.Text = steps[i].Description;
                        Box_Image.Source = new BitmapImage(new Uri(steps[i].ImgPath,UriKind.Relative));
                        index = steps[i].StepIndex;
                        break;
                    }
                }
            }
            catch (Exception p)
            { }
        }
        /// <summary>
        /// 显示上一步帮助信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Back_Label_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Back is disabled at index 0, and a disabled element gets no mouse input, so
                // index does not go below 0.
                index--;
                if (index == 0)
                {
                    Back_Label.IsEnabled = false;
                }
                // In normal use index is below StepCount after the decrement, so the label always
                // resets; e.g. from 5 with Finish showing, index becomes 4 and page 4 returns.
                if(index!=StepCount)
                {
                     Next_Label.Content = "Next";
                }
                for (int i = 0; i < steps.Count; i++)
                {
                    if (steps[i].StepIndex == index)
                    {
                        Title_label.Content = steps[i].Title;
                        Decription_textBlock.Text = steps[i].Description;
                        Box_Image.Source = new BitmapImage(new Uri(steps[i].ImgPath, UriKind.Relative));
                        index = steps[i].StepIndex;
                        break;
                    }
                }

            }
            catch (Exception p)
            {
                // Unlike the other handlers, this one reports failures to the user.
                MessageBox.Show(p.Message);
            }
        }
        /// <summary>
        /// 设置系统配置文件---不再显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_Checked(object sender, RoutedEventArgs e)
        {
            // The IsShowStep key must already be in appSettings, because the indexer gives null
            // for a missing key and setting Value would then throw uncaught.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings["IsShowStep"].Value = "0";
            config.Save();
        }
        /// <summary>
        /// 设置系统配置文件---启动后显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_Unchecked(object sender, RoutedEventArgs e)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Unchecking stores 1, the counterpart of the 0 written when the box is checked.
            config.AppSettings.Settings["IsShowStep"].Value = "1";
            config.Save();
        }
        /// <summary>
        /// 关闭帮助提示窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void image1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Closing ends the walkthrough on any page; the next two handlers do the same.
            this.Close();
        }
        private void Closed_Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

      
    }
    /// <summary>
    /// 帮助文档信息类
    /// </summary>
    public class StepInfo
    {
        /// <summary>
        /// One help page: StepIndex, starting at 0, is the key the window searches on, and ImgPath
        /// is read as a relative URI.
        /// </summary>
        string title;
        string description;
        int stepIndex;
        string imgPath;
        //标题
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        //描述信息
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        //帮助文档索引，从0开始
        public int StepIndex
        {
            get { return stepIndex; }
            set { stepIndex = value; }
        }
        //图片路径
        public string ImgPath
        {
            get { return imgPath; }
            set { imgPath = value; }
        }
    }
}
