/*
 * Describes every open window of the current WPF application for tracing. GetMetadata takes a PNG
 * screenshot of each window and walks its content through GetAll. GetAll descends into
 * ContentControl content, Decorator children and visible Panel children. An element whose type
 * carries TraceControlAttribute is recorded with its event names, size and window-relative
 * position, and any other element is searched further. A MetadataCache hands the accumulated view
 * path and offset from each level down to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TraceFramework.Utils;
using System.Windows.Interop;
namespace TraceFramework.UI
{
    public class WpfUIMetadataProvider : IUIMetadataProvider
    {
        /// <summary>
        /// Joins type-and-name segments from the outermost FrameworkElement ancestor down to ctrl;
        /// a Button named ok in a Grid named root gives
        /// System.Windows.Controls.Grid[root]/System.Windows.Controls.Button[ok].
        /// </summary>
        public static string GetViewPath(FrameworkElement ctrl)
        {
            string result = GetControlName(ctrl);
            for (FrameworkElement parent = ctrl.Parent as FrameworkElement; parent != null; parent = parent.Parent as FrameworkElement)
            {
                result = GetControlName(parent) + "/" + result;
            }
            return result;

        }
        public UIMetadata GetMetadata()
        {
            UIMetadata uimeta = new UIMetadata();
                foreach (Window mainWindow in System.Windows.Application.Current.Windows)
                {
                    FormMetadata form = new FormMetadata();
                    form.Name = string.Format("{0} 标题：{1}", mainWindow.Name, mainWindow.Title);
                    form.Id = mainWindow.Name;
                    form.ClassName = mainWindow.GetType().FullName;
                    form.Screenshot = CaptureScreen(mainWindow);
                    // The root cache holds only the window's own segment and leaves Left and Top
                    // unset, so control positions come out relative to the window.
                    MetadataCache cache = new MetadataCache() { Path = GetControlName(mainWindow) };
                    form.Controls.AddRange(GetAll(mainWindow, cache));
                    uimeta.Forms.Add(form);
                }
            return uimeta;
        }
        private static string GetControlName(FrameworkElement ctrl)
        {
            return string.Format("{0}[{1}]", ctrl.GetType().FullName, ctrl.Name);
        }

        /// <summary>
        /// Only ContentControl content, a Decorator's child and a Panel's children are searched;
        /// any other element, or content that is not a FrameworkElement such as plain text, yields
        /// an empty list.
        /// </summary>
        private IEnumerable<ControlMetaData> GetAll(UIElement parent, MetadataCache pCache)
        {
            List<ControlMetaData> result = new List<ControlMetaData>();
            if (parent is ContentControl)
            {
                ContentControl contenCtrl = (ContentControl)parent;
                if (contenCtrl.Content == null)
                {
                    return result;
                }
                if (contenCtrl.Content is FrameworkElement)
                {
                    FrameworkElement element = (FrameworkElement)contenCtrl.Content;
                    GetFramewordElementMetaData(parent, pCache, result, element);
                }

            }
            else if (parent is Decorator)
            {
                Decorator decor = (Decorator)parent;
                if (decor.Child == null)
                {
                    return result;
                }
                if (decor.Child is FrameworkElement)
                {
                    FrameworkElement element = (FrameworkElement)decor.Child;
                    GetFramewordElementMetaData(parent, pCache, result, element);
                }


            }
            else if (parent is Panel)
            {
                Panel panel = (Panel)parent;
                foreach (FrameworkElement element in panel.Children.OfType<FrameworkElement>())
                {
                    // Hidden and collapsed children are skipped together with their whole
                    // subtrees.
                    if (element.Visibility != Visibility.Visible)
                    {
                        continue;
                    }
                    GetFramewordElementMetaData(parent, pCache, result, element);

                }
            }
            return result;
        }

        /// <summary>
        /// Adds one entry for a traceable element and does not look inside it; for any other
        /// element it recurses with a child cache and adds whatever that finds.
        /// </summary>
        private void GetFramewordElementMetaData(UIElement parent, MetadataCache pCache, List<ControlMetaData> result, FrameworkElement element)
        {
            Type ct = element.GetType();
            List<string> tracableEevntNames = GetEventNamesByType(ct);
            if (tracableEevntNames.Count > 0)
            {
                Point controlPosition = element.TranslatePoint(new Point(0, 0), parent);//计算相对父控件的左、上坐标
                // Offsets add up level by level: a button at (10,5) inside a panel that sits at
                // (20,30) in the window gets Left 30 and Top 35.
                var formLeft = pCache.Left + controlPosition.X;//计算相对窗体的左坐标
                var formTop = pCache.Top + controlPosition.Y;//计算相对窗体的上坐标
                // Sorting makes the event list alphabetical instead of following reflection order.
                tracableEevntNames.Sort();
                ControlMetaData data = new ControlMetaData()
                {
                    Name = string.Empty,
                    Id = element.Name,
                    ClassName = ct.FullName,
                    EventNames = tracableEevntNames,
                    ViewPath = pCache.Path + "/" + GetControlName(element),
                    Width=element.ActualWidth,
                    Hight=element.ActualHeight,
                    Left = formLeft,
                    Top = formTop
                };

                result.Add(data);

            }
            else
            {
                Point controlPosition = element.TranslatePoint(new Point(0, 0), parent);//计算相对父控件的左、上坐标
                // The extended path and offset let nested traceable controls still get full view
                // paths and window-relative coordinates.
                var childCache = new MetadataCache() { Path = pCache.Path + "/" + GetControlName(element), Left = pCache.Left + controlPosition.X, Top = pCache.Top + controlPosition.Y };//计算相对窗体的坐标，并为子控件选代使用
                result.AddRange(GetAll(element, childCache));
            }
        }



        /// <summary>
        /// Returns every public event name of the type, inherited ones included, when the type or a
        /// base type has TraceControlAttribute, and an empty list otherwise.
        /// </summary>
        private static List<string> GetEventNamesByType(Type ct)
        {
            List<string> implementTraceAbleEvents = new List<string>();
            if (HasTraceControlAttribute(ct))
            {
                EventInfo[] infos = ct.GetEvents();
                foreach (EventInfo info in infos)
                {
                    implementTraceAbleEvents.Add(info.Name);
                }
            }
            return implementTraceAbleEvents;
        }

        public static bool HasTraceControlAttribute(Type type)
        {
            // Because inherit is true, subclasses of a marked control count as traceable too.
            object[] attrs = type.GetCustomAttributes(typeof(TraceControlAttribute), true);
            return attrs.Count() != 0;
        }



        /// <summary>
        /// Renders source at its current render size into a 96-DPI Pbgra32 bitmap and returns that
        /// bitmap PNG-encoded; the int casts truncate fractional sizes.
        /// </summary>
        private byte[] CaptureScreen(UIElement source)
        {
            double actualHeight, actualWidth;
            actualHeight = source.RenderSize.Height;
            actualWidth = source.RenderSize.Width;
            RenderTargetBitmap rtb;
            rtb = new RenderTargetBitmap((int)actualWidth, (int)actualHeight, 96, 96, PixelFormats.Pbgra32);
            // Painting through a VisualBrush onto a rectangle at the origin makes the image start
            // at the element's own top-left corner.
            VisualBrush sourceBrush = new VisualBrush(source);
            DrawingVisual drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                drawingContext.DrawRectangle(sourceBrush, null, new Rect(new Point(0, 0), new Point(actualWidth, actualHeight)));
            }
            rtb.Render(drawingVisual);
            PngBitmapEncoder pngEncoder = new PngBitmapEncoder();
            pngEncoder.Frames.Add(BitmapFrame.Create(rtb));
            byte[] pngByte = new byte[] { };
            using (MemoryStream ms = new MemoryStream())
            {
                pngEncoder.Save(ms);
                pngByte = ms.ToArray();
            }
            return pngByte;

        }

    }
}
