/*
 * Draws a circular progress arc with a name label and a percentage label in a WPF user control.
 * Text and CurrentValue are dependency properties whose change callbacks push each new value into
 * the view: Text goes to lbText, and CurrentValue rebuilds the arc geometry shown by
 * myCycleProcessBar1 and updates lbValue. CurrentValue is read as a fraction, where 1 is a full
 * circle.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melrorix.StartUp.Controls
{
    /// <summary>
    /// CycleProcessBar.xaml 的交互逻辑
    /// </summary>
    public partial class CycleProcessBar : UserControl
    {

        /// <summary>
        /// 进度名称
        /// </summary>
        [Description("进度名称")]
        [Category("环形进度条"), DefaultValue("进度")]
        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text",   //属性名，当在XAML试图改变该属性时，最终会通过.Net程序来映射调用这个属性，这里我们设置为“Text”
                typeof(string),   //属性类型，这个类型要和属性封套中的类型一致
                typeof(CycleProcessBar),   //属性要附属的“宿主类”，说简单点就是这个DependencyProperty是定义在哪个类中的。
                new PropertyMetadata("进度", new PropertyChangedCallback(TextChange)));


        /// <summary>
        /// 进度条值
        /// </summary>
        [Description("进度条值")]
        [Category("环形进度条"), DefaultValue(0.00)]
        public double CurrentValue
        {
            get
            {
                return (double)GetValue(CurrentValueProperty);
            }
            set
            {
                SetValue(CurrentValueProperty, value);
            }
        }

        /// <summary>
        /// Change callback for TextProperty; it hands the new string to SetText on the control
        /// whose property changed.
        /// </summary>
        public static void TextChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
           
            (d as CycleProcessBar).SetText((string)e.NewValue);
        }

        public static readonly DependencyProperty CurrentValueProperty =
           DependencyProperty.Register("CurrentValue",   //属性名，当在XAML试图改变该属性时，最终会通过.Net程序来映射调用这个属性，这里我们设置为“CurrentValue”
               typeof(double),   //属性类型，这个类型要和属性封套中的类型一致
               typeof(CycleProcessBar),   //属性要附属的“宿主类”，说简单点就是这个DependencyProperty是定义在哪个类中的。
               new PropertyMetadata(0.00, new PropertyChangedCallback(CurrentValueChange)));


        /// <summary>
        /// Change callback for CurrentValueProperty; it passes the whole event args to the private
        /// one-argument SetValue overload, not DependencyObject.SetValue.
        /// </summary>
        public static void CurrentValueChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            (d as CycleProcessBar).SetValue( e);
        }

        public CycleProcessBar()
        {
            InitializeComponent();
            
        }

        void SetText(string  text)
        {
            lbText.Content = text;
        }
        void SetValue(DependencyPropertyChangedEventArgs   e)
        {
            // The new value is turned to text and parsed back into a double.
            double value = double.Parse(e.NewValue.ToString());

            // The fraction becomes the sweep angle, so 0.25 gives 90 degrees and 1 gives 360.
            double degrees = value * 360;
            // Radius 30 with a start point of (32, 2) puts the circle's centre at (32, 32), and
            // the arc begins at its top.
            double width = 30;
            double _start_x = 32;
            double _start_y = 2;    // Vertical offset
            bool _repaint_from_pos = false;
            double _new_pos_x = 0;
            double _new_pos_y = 0;
            // The percentage is rounded to whole numbers, so 0.456 shows as "46%".
            this.lbValue.Content = (value * 100).ToString("0") + "%";
            // Each branch finds the arc's end point on the circle, going clockwise from the top;
            // at 90 degrees the angle is 0, giving (62, 32), the rightmost point.
            if (degrees <= 90)
            {
                double fAngel = (90 - degrees) * Math.PI / 180;     // 转换为弧度的值
                _new_pos_x = _start_x + Math.Cos(fAngel) * width;        // 计算点的 x 和 y 值
                _new_pos_y = _start_y + width - Math.Sin(fAngel) * width;
            }
            else if (degrees <= 180)
            {
                double fAngel = (degrees - 90) * Math.PI / 180;
                _new_pos_x = _start_x + Math.Cos(fAngel) * width;
                _new_pos_y = _start_y + width + Math.Sin(fAngel) * width;
            }
            else if (degrees <= 270)
            {
                // Past 180 degrees the arc is the longer one, so the large-arc flag is set.
                _repaint_from_pos = true;
                double fAngel = (degrees - 180) * Math.PI / 180;
                _new_pos_x = _start_x - Math.Sin(fAngel) * width;
                _new_pos_y = _start_y + width + Math.Cos(fAngel) * width;
            }
            else if (degrees < 360)
            {
                _repaint_from_pos = true;
                double fAngel = (degrees - 270) * Math.PI / 180;
                _new_pos_x = _start_x - Math.Cos(fAngel) * width;
                _new_pos_y = _start_y + width - Math.Sin(fAngel) * width;
            }
            else
            {
                // At 360 degrees or more, the end point sits just left of the start, because an
                // arc that ends where it starts draws nothing.
                _repaint_from_pos = true;
                _new_pos_x = _start_x - .001;
                _new_pos_y = _start_y;
            }
            System.Windows.Point P5 = new System.Windows.Point(_new_pos_x, _new_pos_y);

            Size arcSize = new Size(width, width);
            SweepDirection drection = SweepDirection.Clockwise;
            // Rotation 0, the large-arc flag, clockwise sweep, and a stroked segment.
            ArcSegment arcSeg1 = new ArcSegment(P5, arcSize, 0, _repaint_from_pos, drection, true);


            PathSegmentCollection pathSegmentCollection = new PathSegmentCollection();
            pathSegmentCollection.Add(arcSeg1);

            PathFigure pFigure1 = new PathFigure();
            pFigure1.StartPoint = new System.Windows.Point(_start_x, _start_y);
            pFigure1.Segments = pathSegmentCollection;
            PathFigureCollection pathFigureCollection = new PathFigureCollection();
            pathFigureCollection.Add(pFigure1);

            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures = pathFigureCollection;

            this.myCycleProcessBar1.Data = pathGeometry;

            // At exactly 360, the geometry is turned to path text, " z" is added to close the
            // figure, and the result is parsed back.
            if (degrees == 360)
            {
                this.myCycleProcessBar1.Data = Geometry.Parse(this.myCycleProcessBar1.Data.ToString () + " z");     // 全圆;
            }


        }


    }


}
