/*
 * Draws a two- or three-step progress strip as arrow-shaped paths with an icon and label for each
 * step. Setting StepNames splits a comma-separated string into labels. It collapses or restores
 * the third step's column, and then ResizePath rebuilds the path geometry from the control's
 * width. Setting Step swaps each icon and path fill, so earlier steps show a checkmark and the
 * current one is highlighted. Loaded and SizeChanged re-run ResizePath, which does nothing until
 * InitSteps has stored the step names.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Melrorix.StartUp.Controls
{
    /// <summary>
    /// StepPanel.xaml 的交互逻辑
    /// </summary>
    public partial class StepPanel : UserControl
    {
        /// <summary>
        /// Last split step names, read by ResizePath only for their count; null until InitSteps
        /// first runs.
        /// </summary>
        private string[] _steps;
        /// <summary>
        /// Holds the grid's third column while only two steps are shown, so it can be reinserted at
        /// index 2 later; null means the column is in the grid.
        /// </summary>
        private ColumnDefinition _removedColumn;

        #region 当前步骤
        /// <summary>
        /// Defaults to 0, which no case handles, so nothing is highlighted until Step is set to 1,
        /// 2 or 3.
        /// </summary>
        public static readonly DependencyProperty StepProperty =
            DependencyProperty.Register("Step", typeof(int),
            typeof(StepPanel), new PropertyMetadata(0, new PropertyChangedCallback(StepChange)));

        [Description("当前步骤")]
        [Category("当前步骤")]
        [DefaultValue(0)]
        public int Step
        {
            get
            {
                return (int)GetValue(StepProperty);
            }
            set
            {
                SetValue(StepProperty, value);
            }
        }

        public static void StepChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as StepPanel).SetValue(e);
        }

        private void SetValue(DependencyPropertyChangedEventArgs e)
        {
            // Any value other than 1 to 3 falls to the default case and leaves the visuals
            // unchanged. Example: Step = 2 gives Img1 a checkmark and Img2 its active icon, fills
            // Path1 and Path2 with #e0f0fd, and keeps Img3 white and Path3 at #ededed.
            switch (int.Parse(e.NewValue.ToString()))
            {
                case 1:
                    this.Img1.Source = new BitmapImage(new Uri("/Resources/1.png", UriKind.Relative));
                    this.Img2.Source = new BitmapImage(new Uri("/Resources/2_white.png", UriKind.Relative));
                    this.Img3.Source = new BitmapImage(new Uri("/Resources/3_white.png", UriKind.Relative));
                    this.Path1.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#e0f0fd"));
                    this.Path2.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ededed"));
                    this.Path3.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ededed"));
                    break;
                case 2:
                    this.Img1.Source = new BitmapImage(new Uri("/Resources/checkmark.png", UriKind.Relative));
                    this.Img2.Source = new BitmapImage(new Uri("/Resources/2.png", UriKind.Relative));
                    this.Img3.Source = new BitmapImage(new Uri("/Resources/3_white.png", UriKind.Relative));
                    this.Path1.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#e0f0fd"));
                    this.Path2.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#e0f0fd"));
                    this.Path3.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ededed"));
                    break;
                case 3:
                    this.Img1.Source = new BitmapImage(new Uri("/Resources/checkmark.png", UriKind.Relative));
                    this.Img2.Source = new BitmapImage(new Uri("/Resources/checkmark.png", UriKind.Relative));
                    this.Img3.Source = new BitmapImage(new Uri("/Resources/3.png", UriKind.Relative));
                    this.Path1.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#e0f0fd"));
                    this.Path2.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#e0f0fd"));
                    this.Path3.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#e0f0fd"));
                    break;
                default:
                    break;
            }
        } 

        #endregion

        #region 步骤名称
        /// <summary>
        /// A change callback is raised only when the value changes, so keeping the default never
        /// runs InitSteps.
        /// </summary>
        public static readonly DependencyProperty StepNamesProperty =
            DependencyProperty.Register("StepNames", typeof(string),
            typeof(StepPanel), new PropertyMetadata("步骤1,步骤2", new PropertyChangedCallback(StepNamesChange)));

        [Description("步骤名称")]
        [Category("步骤名称")]
        [DefaultValue("步骤1,步骤2")]
        public string StepNames
        {
            get
            {
                return (string)GetValue(StepNamesProperty);
            }
            set
            {
                SetValue(StepNamesProperty, value);
            }
        }

        public static void StepNamesChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Labels are not trimmed, so "A, B" yields the label " B".
            string[] names = e.NewValue.ToString().Split(',');
            (d as StepPanel).InitSteps(names);
        }

        private void InitSteps(string[] steps)
        {
            _steps = steps;
            int count = steps.Length;
            // Only two or three names are accepted; for example, an empty string splits into one
            // element and throws.
            if (count > 3 || count < 2)
            {
                throw new Exception("暂不支持");
            }
            this.LbStep1.Content = steps[0];
            this.LbStep2.Content = steps[1];
            if (count == 2)
            {
                this.SpStep3.Visibility = Visibility.Collapsed;
                this.Path3.Visibility = Visibility.Collapsed;
                // The null check stops a second column from being removed when two-step names are
                // set twice in a row.
                if (_removedColumn == null)
                {
                    _removedColumn = this.GridStep.ColumnDefinitions[2];
                    this.GridStep.ColumnDefinitions.RemoveAt(2);
                }
            }
            else
            {
                this.LbStep3.Content = steps[2];
                this.SpStep3.Visibility = Visibility.Visible;
                this.Path3.Visibility = Visibility.Visible;
                if (_removedColumn != null)
                {
                    // Reinserting at index 2 puts the saved column back in its original position.
                    this.GridStep.ColumnDefinitions.Insert(2, _removedColumn);
                    _removedColumn = null;
                }
            }
            // The step count may have changed, so the widths and shapes are rebuilt.
            ResizePath();
        }

        #endregion

        public StepPanel()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ResizePath();
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ResizePath();
        }

        private void ResizePath()
        {
            if (_steps == null)
                return;
            int steps = _steps.Length;
            // Takes off 10 for each gap between steps plus one at each end, then splits the rest
            // evenly, falling back to 600 before layout. Example: width 600 with 3 steps gives
            // (600 − 40) / 3 = 186 by integer division.
            int stepWidth = (int)((this.ActualWidth > 0 ? this.ActualWidth : 600) - 10 * (steps - 1 + 2)) / steps;
            // First segment is a 40-high box whose right edge ends in a point 20 beyond stepWidth
            // at mid-height.
            string data1 = string.Format("M 0,0 L {0},0 L {1},20 L {0},40 L 0,40 Z", stepWidth, stepWidth + 20);
            // Middle segment adds a notch at (20,20) on the left to fit the previous segment's
            // point.
            string data2 = string.Format("M 0,0 L {0},0 L {1},20 L {0},40 L 0,40 L20,20 Z", stepWidth, stepWidth + 20);
            // Last segment has the notch but a flat right end.
            string data3 = string.Format("M 0,0 L {0},0 L {0},40 L 0,40 L 20,20 Z", stepWidth);

            // Each margin shifts a segment by the previous widths plus gaps, so its notch meets
            // the point before it.
            this.Path2.Margin = new Thickness((stepWidth + 20), 15, 0, 0);
            this.Path3.Margin = new Thickness(stepWidth * 2 + 30, 15, 10, 0);
            this.Path1.Data = Geometry.Parse(data1);
            // With two steps Path2 is the last and gets the flat-ended shape; Path3 stays
            // collapsed and is not updated.
            if (steps == 2)
                this.Path2.Data = Geometry.Parse(data3);
            else
            {
                this.Path2.Data = Geometry.Parse(data2);
                this.Path3.Data = Geometry.Parse(data3);
            }
        }
    }
}
