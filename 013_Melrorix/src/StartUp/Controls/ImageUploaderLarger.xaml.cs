/*
 * WPF user control for larger pictures that runs the same flow as the smaller uploader. A file
 * chosen through a dialog must stay within a kilobyte limit and match exact pixel dimensions
 * before it is shown. On success the path goes into ImageLocation, whose change callback clears
 * WarningText. Any failed check leaves the path alone and writes a message to WarningText instead.
 * Deleting sets the path to null, which clears the picture.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Melrorix.StartUp.Controls
{
    /// <summary>
    /// 图片上传  大图
    /// </summary>
    public partial class ImageUploaderLarger : UserControl
    {
        public ImageUploaderLarger()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With the default "", nothing loads at start. A value set by a binding or by AddPic is
        /// loaded through SetImageLocationValue.
        /// </summary>
        public static readonly DependencyProperty ImageLocationProperty =
            DependencyProperty.Register("ImageLocation", typeof(string), typeof(ImageUploaderLarger),
                                            new PropertyMetadata("", new PropertyChangedCallback(ImageLocationChange)));

        [Description("图片路径"), Category("图片路径"), DefaultValue("")]
        public string ImageLocation
        {
            get
            {
                return (string)this.GetValue(ImageLocationProperty);
            }
            set
            {

                this.SetValue(ImageLocationProperty, value);
            }
        }

        public static void ImageLocationChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ImageUploaderLarger).SetImageLocationValue(e);
        }

        /// <summary>
        /// A null path clears the image, an empty one keeps the current image, and anything else
        /// must be a rooted path or an absolute URI.
        /// </summary>
        private void SetImageLocationValue(DependencyPropertyChangedEventArgs e)
        {
            WarningText = "";
            if (e.NewValue == null)
            {
                this.ImgUpload.Source = null;
                return;
            }
            string imagelocation = e.NewValue.ToString();
            if (string.IsNullOrEmpty(imagelocation))
            {
                return;
            }
            this.ImgUpload.Source = new BitmapImage(new Uri(imagelocation));
        }

        /// <summary>
        /// Empty means no warning; every change of ImageLocation resets it to empty.
        /// </summary>
        public static readonly DependencyProperty WarningTextProperty =
            DependencyProperty.Register("WarningText", typeof(string), typeof(ImageUploaderLarger),
                                            new PropertyMetadata("", new PropertyChangedCallback(WarningTextChange)));

        [Description("错误提示"), Category("错误提示"), DefaultValue("")]
        public string WarningText
        {
            get
            {
                return (string)this.GetValue(WarningTextProperty);
            }
            set
            {

                this.SetValue(WarningTextProperty, value);
            }
        }

        public static void WarningTextChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ImageUploaderLarger).SetWarningTextValue(e);
        }

        private void SetWarningTextValue(DependencyPropertyChangedEventArgs e)
        {
        }


        /// <summary>
        /// This limit is in kilobytes: 500 allows up to 512000 bytes. The default 0 rejects any
        /// file that is not empty.
        /// </summary>
        public static readonly DependencyProperty PicSizeKProperty =
           DependencyProperty.Register("PicSizeK", typeof(double), typeof(ImageUploaderLarger),
                                           new PropertyMetadata(0d, (s, e) =>
                                           {
                                           }));

        public double PicSizeK
        {
            get
            {
                return (double)this.GetValue(PicSizeKProperty);
            }
            set
            {

                this.SetValue(PicSizeKProperty, value);
            }
        }

        /// <summary>
        /// PicWidth and PicHeight are exact required pixel sizes, not maxima. At the default 0, no
        /// image passes.
        /// </summary>
        public static readonly DependencyProperty PicWidthProperty =
           DependencyProperty.Register("PicWidth", typeof(double), typeof(ImageUploaderLarger),
                                           new PropertyMetadata(0d, (s, e) =>
                                           {
                                           }));

        public double PicWidth
        {
            get
            {
                return (double)this.GetValue(PicWidthProperty);
            }
            set
            {

                this.SetValue(PicWidthProperty, value);
            }
        }

        public static readonly DependencyProperty PicHeightProperty =
           DependencyProperty.Register("PicHeight", typeof(double), typeof(ImageUploaderLarger),
                                           new PropertyMetadata(0d, (s, e) =>
                                           {
                                           }));

        public double PicHeight
        {
            get
            {
                return (double)this.GetValue(PicHeightProperty);
            }
            set
            {

                this.SetValue(PicHeightProperty, value);
            }
        }

        private void BtnUpload_Click(object sender, RoutedEventArgs e)
        {
            AddPic(PicSizeK, PicWidth, PicHeight);
        }

        private void Image_MouseUp(object sender, MouseButtonEventArgs e)
        {
            AddPic(PicSizeK, PicWidth, PicHeight);
        }

        /// <summary>
        /// The checks run in order and stop at the first failure: file size, then pixel size, then
        /// display.
        /// </summary>
        private void AddPic(double picSizeK, double imgWidth, double imgHeight)
        {

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "上传文件";
            dialog.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";

            if (dialog.ShowDialog() == true)
            {
                try
                {
                    var fi = new FileInfo(dialog.FileName);
                    // For example, PicSizeK 1024 allows 1048576 bytes, so a 1100000-byte file
                    // fails here before it is decoded.
                    if (fi.Length > picSizeK * 1024)
                    {
                        this.WarningText = string.Format("图片大小超过{0}k，请重新导入。", picSizeK);
                        return;
                    }
                    // The image is disposed at the end of the block, so the file is no longer held
                    // open when BitmapImage loads it.
                    using (System.Drawing.Image img = System.Drawing.Image.FromFile(dialog.FileName))
                    {
                        // 1920*1080 required with a 1920*1081 file fails; the message lists width
                        // first, then height.
                        if (img.Height != imgHeight || img.Width != imgWidth)
                        {
                            this.WarningText = string.Format("图片不等于{0}*{1}，请重新导入。", imgWidth, imgHeight);
                            return;
                        }
                    }
                    // The picture is set directly because choosing the same path again does not
                    // change ImageLocation and so does not fire its callback.
                    this.ImgUpload.Source = new BitmapImage(new Uri(dialog.FileName));
                    this.WarningText = "";
                    // The path is stored only after all checks pass, so a failed pick keeps the
                    // previous path.
                    this.ImageLocation = dialog.FileName;
                }
                catch (Exception)
                {
                    // Catches any failure in reading, decoding or loading, whatever its cause.
                    this.WarningText = "图片格式错误，请重新上传。";
                }
            }
        }



        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            this.ImgUpload.Source = null;
            // The null path also clears WarningText through the change callback.
            this.ImageLocation = null;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.WarningText = "";
            // An unset Width or Height is NaN, which leaves the button auto-sized.
            this.BtnUpload.Width = this.Width;
            this.BtnUpload.Height = this.Height;
        }
    }
}
