/*
 * A floating, draggable panel that shows upload and download progress as "finished/total" counts
 * and raises ClickEvent when its button is clicked. The counts come either from RefreshShowCount
 * or from a comma-separated DataContext string. Once loaded, it hooks its parent's mouse events.
 * While _move is true, mouse moves shift the control's Margin. On release, the position snaps to a
 * nearby edge or corner with a 200 ms margin animation. The release point stored in _newPos is
 * then checked by Button_Click before ClickEvent is raised.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Melrorix.StartUp.Controls
{
    /// <summary>
    /// TransferFloatButton.xaml 的交互逻辑
    /// </summary>
    public partial class TransferFloatButton : UserControl
    {
        /// <summary>
        /// Raised from Button_Click with the button's sender and event args, but only when _newPos
        /// equals _oldPos.
        /// </summary>
        public event EventHandler ClickEvent;
        /// <summary>
        /// Snap threshold in pixels: a drop closer than this to a parent edge pulls the control to
        /// that edge.
        /// </summary>
        private double _distance = 200;
        /// <summary>
        /// Gap in pixels kept between a snapped control and the parent edge it snaps to.
        /// </summary>
        private double _distanceNew = 5;

        /// <summary>
        /// Gates both parent handlers: moves and the release snap run only while this is true, and
        /// release resets it to false.
        /// </summary>
        private bool _move = false;

        /// <summary>
        /// Parent-relative pointer position at the previous move, so each move adds only the delta
        /// since then to the Margin.
        /// </summary>
        private Point _lastPos;
        private Point _newPos;
        private Point _oldPos;

        private FrameworkElement _parent;

        /// <summary>
        /// The parent mouse hooks are attached later, in btn_Loaded, because the parent is only
        /// known once the control is in the visual tree.
        /// </summary>
        public TransferFloatButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes each direction as "finished/all", for example 3 and 10 give "3/10"; no check is
        /// made that finished is at most all.
        /// </summary>
        public void RefreshShowCount(int finishedUpCount, int allUpCount, int finishedDownCount, int allDownCount)
        {
            tbUpInfo.Text = string.Format("{0}/{1}", finishedUpCount, allUpCount);
            tbDownInfo.Text = string.Format("{0}/{1}", finishedDownCount, allDownCount);
        }

        private void btn_Loaded(object sender, RoutedEventArgs e)
        {
            // Drag coordinates are measured against the parent of btnTFB, and the handlers below
            // are attached to it, so dragging works across the parent's whole surface and not just
            // over the button.
            FrameworkElement parent = btnTFB.Parent as FrameworkElement;
            parent.MouseMove += (s, ee) =>
            {
                if (_move)
                {
                    Point p = ee.GetPosition(parent);

                    // The new left/top is the current Margin plus the pointer delta, so the
                    // control keeps its offset under the pointer; the right and bottom margins are
                    // forced to 0.
                    double left = this.Margin.Left + p.X - _lastPos.X;
                    double top = this.Margin.Top + p.Y - _lastPos.Y;

                    this.Margin = new Thickness(left, top, 0, 0);

                    // Stored after moving, so the next event's delta starts from here.
                    _lastPos = ee.GetPosition(parent);
                }
            };

            // Handles release: it computes the final position, applies the edge/corner snapping
            // rules and animates to the result.
            parent.MouseLeftButtonUp += (s, ee) =>
            {
                if (_move)
                {
                    // Cleared first so later moves stop dragging even though the snapping below
                    // still runs for this release.
                    _move = false;

                    Point p = ee.GetPosition(parent);
                    // Records the release point that Button_Click compares with _oldPos when
                    // deciding whether to raise ClickEvent.
                    _newPos = p;
                    double left = this.Margin.Left + p.X - _lastPos.X;
                    double top = this.Margin.Top + p.Y - _lastPos.Y;
                    // Distances from the control's right and bottom edges to the parent's, which
                    // the snap rules test together with left and top.
                    double right = parent.ActualWidth - left - this.ActualWidth;
                    double bottom = parent.ActualHeight - top - this.ActualHeight;

                    // Corners are tested before single edges, so a drop near two edges goes to the
                    // corner. Example: in a 1000x600 parent, a 100x50 control dropped at left 120,
                    // top 80 ends at (5, 5). Dropped at left 150, top 300 (bottom 250), it takes
                    // the left-edge rule instead and lands at left 5. If no rule matches, for
                    // example every distance is over 200 or one equals 200, the computed position
                    // is kept.
                    if (left < _distance && top < _distance)
                    {
                        left = _distanceNew;
                        top = _distanceNew;
                    }
                    else if (left < _distance && bottom < _distance)
                    {
                        left = _distanceNew;
                        top = parent.ActualHeight - this.ActualHeight - _distanceNew;
                    }
                    else if (right < _distance && top < _distance)
                    {
                        left = parent.ActualWidth - this.ActualWidth - _distanceNew;
                        top = _distanceNew;
                    }
                    else if (right < _distance && bottom < _distance)
                    {
                        left = parent.ActualWidth - this.ActualWidth - _distanceNew;
                        top = parent.ActualHeight - this.ActualHeight - _distanceNew;
                    }
                    else if (left < _distance && top > _distance && bottom > _distance)
                    {
                        left = _distanceNew;
                        top = this.Margin.Top;
                    }
                    else if (right < _distance && top > _distance && bottom > _distance)
                    {
                        left = parent.ActualWidth - this.ActualWidth - _distanceNew;
                        top = this.Margin.Top;
                    }
                    else if (top < _distance && left > _distance && right > _distance)
                    {
                        left = this.Margin.Left;
                        top = _distanceNew;
                    }
                    else if (bottom < _distance && left > _distance && right > _distance)
                    {
                        left = this.Margin.Left;
                        top = parent.ActualHeight - this.ActualHeight - _distanceNew;
                    }

                    // Animates from the current Margin to the snapped one over 200 ms.
                    ThicknessAnimation ta = new ThicknessAnimation();
                    ta.From = this.Margin;
                    ta.To = new Thickness(left, top, 0, 0);
                    ta.Duration = TimeSpan.FromMilliseconds(200);
                    Storyboard story = new Storyboard();
                    // With FillBehavior.Stop the animation releases the property when it ends, so
                    // the Margin assigned after Begin is the value that remains.
                    story.FillBehavior = FillBehavior.Stop;//停止此动画，并使目标属性解除此动画的控制

                    story.Children.Add(ta);
                    Storyboard.SetTargetName(ta, "btnTFB");
                    // Targets the Margin of the element named btnTFB, resolved in this control's
                    // name scope by Begin(this).
                    Storyboard.SetTargetProperty(ta, new PropertyPath("(0)", FrameworkElement.MarginProperty));

                    story.Begin(this);
                    // Without this assignment the control would jump back to its pre-animation
                    // Margin once the Stop fill behaviour releases the property.
                    this.Margin = new Thickness(left, top, 0, 0);//最终变化结果
                }
            };
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // ClickEvent fires only when there are subscribers and the stored release point equals
            // _oldPos.
            if (_newPos.Equals(_oldPos) && ClickEvent != null)
            {
                ClickEvent(sender, e);
            }
        }

        private void btnTFB_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Expects a DataContext like "3,10,1,4", shown as "3/10" up and "1/4" down. A null
            // context becomes an empty string, and parts after the fourth are ignored.
            string[] arr = (e.NewValue ?? string.Empty).ToString().Split(new char[] { ',' });
            // With fewer than four parts the current texts are left untouched.
            if (arr.Length < 4)
            {
                return;
            }

            tbUpInfo.Text = string.Format("{0}/{1}", arr[0], arr[1]);
            tbDownInfo.Text = string.Format("{0}/{1}", arr[2], arr[3]);
        }

        private void btnTFB_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover colour: the button background switches to a fixed ARGB brush and MouseLeave
            // swaps it back.
            bdButton.Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#b21255a4"));
        }

        private void btnTFB_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the fixed non-hover background; a new brush is built on each event.
            bdButton.Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#ff0a161f"));
        }
    }
}
