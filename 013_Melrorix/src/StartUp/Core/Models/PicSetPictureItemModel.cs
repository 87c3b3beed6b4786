/*
 * Binds one picture slot: a picture reference, an upload URL, a visit URL and a preview image.
 * Setting Pic also announces PicImg, so a bound view re-reads the preview. The PicImg getter loads
 * the image from Pic through MyPicUtils and converts it to a WPF BitmapSource. It falls back to a
 * packed application resource when nothing loads.
 */
using Caliburn.Micro;
using RENNOTIA.Common;
using RENNOTIA.Model.Entity;
using System;
using System.Drawing;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace Melrorix.StartUp.Core.Models
{
    public class PicSetPictureItemModel : PropertyChangedBase
    {
        private string picUrl;

        public string PicUrl
        {
            get { return picUrl; }
            set
            {
                picUrl = value;
                NotifyOfPropertyChange(() => PicUrl);
            }
        }


        private string pic;

        public string Pic
        {
            get { return pic; }
            set
            {
                pic = value;
                NotifyOfPropertyChange(() => Pic);
                NotifyOfPropertyChange(() => PicImg);
            }
        }


        private string picVisitUrl;

        public string PicVisitUrl
        {
            get { return picVisitUrl; }
            set
            {
                picVisitUrl = value;
                NotifyOfPropertyChange(() => PicVisitUrl);
            }
        }


        private string picDesc;
        private BitmapSource picImg;

        /// <summary>
        /// The image is reloaded and converted on every read while Pic is non-empty. The last
        /// result is kept in picImg, so if Pic is later cleared or fails to load, the earlier image
        /// is returned instead of the placeholder. For example, loading "a" gives image A, and
        /// clearing Pic afterwards still returns A.
        /// </summary>
        public BitmapSource PicImg
        {
            get
            {
                if (!string.IsNullOrEmpty(Pic))
                {
                    Bitmap img = (Bitmap)MyPicUtils.GetImage(Pic);
                    if (img != null)
                    {
                        picImg = Melrorix.StartUp.Core.Utility.BitmapSourceHelper.FromBitmap(img);
                    }
                }

                if (picImg == null)
                {
                    picImg = new BitmapImage(new Uri("pack://application:,,,/RalveDor;component/Resources/upload.png"));
                }

                return picImg;
            }
        }



        #region constructure

        public PicSetPictureItemModel()
        {

        }

        /// <summary>
        /// Copies the three strings from the entity's item. The item must not be null.
        /// </summary>
        public PicSetPictureItemModel(PicSetPictureItem item)
        {
            Pic = item.Pic;
            PicUrl = item.PicUrl;
            PicVisitUrl = item.PicVisitUrl;
        }
        #endregion


    }
}
