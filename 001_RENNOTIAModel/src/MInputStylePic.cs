/*
 * Holds a set of picture-related strings and one ColumnState tag as bindable properties, and pairs
 * each with a flag that records whether it was assigned. Every value setter first marks its flag
 * true. It then stores the value and raises PropertyChanged with the property's name, but only
 * when the new value differs from the old one. The IsEnabled_ properties read and write those
 * flags directly and raise no event, so a caller can clear them and later see which values were
 * set again.
 */
using System;
using System.ComponentModel;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model
{
    [Serializable]
    public class MInputStylePic : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Backing fields for the values: the strings start as null and the tag at its type's
        /// default until a setter runs.
        /// </summary>
        private string _picuuid;
        private string _styleuuid;
        private string _pic;
        private string _picbackup;
        private ColumnState _pictag;
        private string _piccdnurl;

        /// <summary>
        /// Assignment flags, one per value property. Each starts false and is set true by that
        /// property's setter, whether or not the value changed.
        /// </summary>
        private bool _isenabled_styleuuid;
        private bool _isenabled_picuuid;
        private bool _isenabled_pic;
        private bool _isenabled_picbackup;
        private bool _isenabled_pictag;
        private bool _isenabled_piccdnurl;

        #endregion Fields

        #region 属性

        public string Picuuid
        {
            get { return _picuuid; }
            set
            {
                // The flag is set before the comparison, so assigning the current value still
                // marks the property as set. For example, after IsEnabled_Picuuid = false, the
                // assignment Picuuid = Picuuid makes the flag true again but raises no event.
                _isenabled_picuuid = true;
                // String != compares contents, so an equal but distinct string raises nothing, and
                // replacing null with null is also no change.
                if (value != _picuuid)
                {
                    _picuuid = value;
                    NotifyPropertyChanged("Picuuid");
                }
            }
        }

        public string Styleuuid
        {
            get { return _styleuuid; }
            set
            {
                _isenabled_styleuuid = true;
                if (value != _styleuuid)
                {
                    _styleuuid = value;
                    NotifyPropertyChanged("Styleuuid");
                }
            }
        }

        public string Pic
        {
            get { return _pic; }
            set
            {
                _isenabled_pic = true;
                if (value != _pic)
                {
                    _pic = value;
                    NotifyPropertyChanged("Pic");
                }
            }
        }

        public string PicBackup
        {
            get { return _picbackup; }
            set
            {
                _isenabled_picbackup = true;
                if (value != _picbackup)
                {
                    _picbackup = value;
                    NotifyPropertyChanged("PicBackup");
                }
            }
        }

        public ColumnState PicTag
        {
            get { return _pictag; }
            set
            {
                _isenabled_pictag = true;
                if (value != _pictag)
                {
                    _pictag = value;
                    NotifyPropertyChanged("PicTag");
                }
            }
        }

        public string PicCdnUrl
        {
            get { return _piccdnurl; }
            set
            {
                _isenabled_piccdnurl = true;
                if (value != _piccdnurl)
                {
                    _piccdnurl = value;
                    NotifyPropertyChanged("PicCdnUrl");
                }
            }
        }

        /// <summary>
        /// Flag accessors write only the field: setting one neither changes the paired value nor
        /// raises PropertyChanged.
        /// </summary>
        public bool IsEnabled_Styleuuid
        {
            get { return _isenabled_styleuuid; }
            set { _isenabled_styleuuid = value; }
        }

        public bool IsEnabled_Picuuid
        {
            get { return _isenabled_picuuid; }
            set { _isenabled_picuuid = value; }
        }

        public bool IsEnabled_Pic
        {
            get { return _isenabled_pic; }
            set { _isenabled_pic = value; }
        }

        public bool IsEnabled_PicBackup
        {
            get { return _isenabled_picbackup; }
            set { _isenabled_picbackup = value; }
        }

        public bool IsEnabled_PicTag
        {
            get { return _isenabled_pictag; }
            set { _isenabled_pictag = value; }
        }

        public bool IsEnabled_PicCdnUrl
        {
            get { return _isenabled_piccdnurl; }
            set { _isenabled_piccdnurl = value; }
        }

        #endregion 属性

        #region 接口：INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given property name, and does nothing when no handler is
        /// attached.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion 接口：INotifyPropertyChanged 成员
    }
}
