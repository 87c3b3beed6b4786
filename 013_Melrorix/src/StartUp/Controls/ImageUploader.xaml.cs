/*
 * WPF user control that lets the user pick a JPG, JPEG or PNG file and shows it in ImgUpload only
 * if it meets a byte-size limit and an exact pixel size. Clicking the upload button or the image
 * runs the same check in AddPic. A rejected file only changes WarningText. An accepted file is
 * shown and its path is stored in ImageLocation, whose change callback clears the warning and
 * reloads the image; the delete button clears both.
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
    /// 图片上传
    /// </summary>
    public partial class ImageUploader : UserControl
    {
        public ImageUploader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default is "", so a new control loads nothing. Setting the path from outside, such
        /// as through a binding, goes through the same callback and loads that file.
        /// </summary>
        public static readonly DependencyProperty ImageLocationProperty =
            DependencyProperty.Register("ImageLocation", typeof(string), typeof(ImageUploader),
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
            (d as ImageUploader).SetImageLocationValue(e);
        }

        /// <summary>
        /// WarningText is cleared on every path change. Null clears the picture, an empty string
        /// keeps whatever is shown, and any other string is loaded as a URI.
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

            // A rooted local path such as C:\pics\a.png is accepted by Uri as a file URI; a
            // relative path makes the Uri constructor throw.
            this.ImgUpload.Source = new BitmapImage(new Uri(imagelocation));

        }

        /// <summary>
        /// Holds the last validation message; an empty string means the current image passed or
        /// nothing was tried.
        /// </summary>
        public static readonly DependencyProperty WarningTextProperty =
            DependencyProperty.Register("WarningText", typeof(string), typeof(ImageUploader),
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
            (d as ImageUploader).SetWarningTextValue(e);
        }

        private void SetWarningTextValue(DependencyPropertyChangedEventArgs e)
        {
        }


        /// <summary>
        /// PicSizeK is the maximum file size in kilobytes of 1024 bytes. With the default 0, any
        /// file that is not empty fails the size check.
        /// </summary>
        public static readonly DependencyProperty PicSizeKProperty =
           DependencyProperty.Register("PicSizeK", typeof(double), typeof(ImageUploader),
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
        /// Images must match PicWidth and PicHeight exactly. With the default 0 for both, every
        /// real image is rejected until they are set.
        /// </summary>
        public static readonly DependencyProperty PicWidthProperty =
           DependencyProperty.Register("PicWidth", typeof(double), typeof(ImageUploader),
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
           DependencyProperty.Register("PicHeight", typeof(double), typeof(ImageUploader),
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

        /// <summary>
        /// Both handlers read the limits at click time, so changes made after load take effect on
        /// the next pick.
        /// </summary>
        private void BtnUpload_Click(object sender, RoutedEventArgs e)
        {
            AddPic(this.PicSizeK, this.PicWidth, this.PicHeight);
        }

        private void Image_MouseUp(object sender, MouseButtonEventArgs e)
        {
            AddPic(this.PicSizeK, this.PicWidth, this.PicHeight);
        }

        private void AddPic(double picSizeK, double imgWidth, double imgHeight)
        {

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "上传文件";
            dialog.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";

            // ShowDialog returns null or false on cancel, and the control then stays as it was.
            if (dialog.ShowDialog() == true)
            {
                try
                {

                    var fi = new FileInfo(dialog.FileName);
                    // For example, PicSizeK 200 gives a limit of 204800 bytes, so a 210000-byte
                    // file is rejected with the 200k message.
                    if (fi.Length > picSizeK * 1024)
                    {
                        this.WarningText = string.Format("图片大小超过{0}k，请重新导入。", picSizeK);
                        return;
                    }
                    // The using block disposes the System.Drawing image, which holds the file
                    // open, before BitmapImage reads it again.
                    using (System.Drawing.Image img = System.Drawing.Image.FromFile(dialog.FileName))
                    {
                        // The size is compared exactly with no rotation: with 800*600 required, a
                        // 600*800 or 801*600 image fails.
                        if (img.Height != imgHeight || img.Width != imgWidth)
                        {
                            this.WarningText = string.Format("图片不等于{0}*{1}，请重新导入。", imgWidth, imgHeight);
                            return;
                        }
                    }
                    // The picture is set here as well because re-picking the same path leaves
                    // ImageLocation unchanged, so its change callback would not run.
                    this.ImgUpload.Source = new BitmapImage(new Uri(dialog.FileName));
                    this.WarningText = "";
                    //放最后  防止后面的错误显示 提示文字显示不对
                    this.ImageLocation = dialog.FileName;
                }
                catch (Exception)
                {
                    // Any exception from reading or decoding the file, or from loading it for
                    // display, ends up here as a generic format message.
                    this.WarningText = "图片格式错误，请重新上传。";
                }
            }
        }



        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            this.ImgUpload.Source = null;
            // Setting null also runs the change callback, which clears WarningText.
            this.ImageLocation = null;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.WarningText = "";
            // The button takes the control's explicit Width and Height; if these are unset they
            // are NaN and the button stays auto-sized.
            this.BtnUpload.Width = this.Width;
            this.BtnUpload.Height = this.Height;
        }
    }
}
