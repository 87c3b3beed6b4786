/*
 * Holds one common keyword picture record as a bindable, serializable data object. Each data
 * property pairs a backing field with a private flag. The setter sets that flag to true on every
 * assignment, then stores the value and raises PropertyChanged through NotifyPropertyChanged only
 * when the value differs. The IsEnabled_ properties let callers read and reset those flags. A
 * caller can therefore tell which properties were assigned since construction or since the last
 * reset, whether or not the value actually changed.
 */
namespace RENNOTIA.Model
{
    using System;
    using System.ComponentModel;
    using Melrorix.Language;
    using RENNOTIA.Model.MelrorixEnum;

    /// <summary>
    /// 公共关键词图
    /// </summary>
    [Serializable]
    public class MCrownCommonKeyPic : INotifyPropertyChanged
    {
        #region 字段
        private string _extraideauuid;
        private string _picuuid;
        private long _picid;
        private string _pic;
        private string _picbackup;
        private ColumnState _pictag;
        private string _picurl;
        private string _picurlbackup;
        private ColumnState _picurltag;
        private string _piccdnurl;
        private CrownCommonKeyPicType _picType;

        #region 扩展状态记录
        /// <summary>
        /// Every flag starts false. It becomes true only through the matching data setter or
        /// through the IsEnabled_ property, so a newly built instance reports that nothing has been
        /// assigned.
        /// </summary>
        private bool _isenabled_extraideauuid = false;
        private bool _isenabled_picuuid = false;
        private bool _isenabled_picid = false;
        private bool _isenabled_pic = false;
        private bool _isenabled_picbackup = false;
        private bool _isenabled_pictag = false;
        private bool _isenabled_picurl = false;
        private bool _isenabled_picurlbackup = false;
        private bool _isenabled_picurltag = false;
        private bool _isenabled_piccdnurl = false;
        private bool _isenabled_pictype = false;
        #endregion
        #endregion

        #region 属性
        public string Extraideauuid
        {
            get { return _extraideauuid; }
            // The flag is set before the comparison, so assigning the current value still counts
            // as an assignment. On a new instance, Extraideauuid = null leaves the field null and
            // raises no event, yet IsEnabled_Extraideauuid becomes true.
            set
            {
                _isenabled_extraideauuid = true;
                // String != compares contents, not references, so assigning an equal string built
                // elsewhere raises no event.
                if (value != _extraideauuid)
                {
                    _extraideauuid = value;
                    // The name passed here must match the property name exactly. If the property
                    // is renamed without changing this string, bound listeners will watch a name
                    // that is never raised.
                    NotifyPropertyChanged("Extraideauuid");
                }
            }
        }

        public string Picuuid
        {
            get { return _picuuid; }
            set
            {
                _isenabled_picuuid = true;
                if (value != _picuuid)
                {
                    _picuuid = value;
                    NotifyPropertyChanged("Picuuid");
                }
            }
        }

        public long PicId
        {
            get { return _picid; }
            set
            {
                // Example: on a new instance _picid is 0. PicId = 0 sets IsEnabled_PicId to true
                // but raises no PropertyChanged. PicId = 5 then stores 5 and raises the event
                // once.
                _isenabled_picid = true;
                if (value != _picid)
                {
                    _picid = value;
                    NotifyPropertyChanged("PicId");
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
                // PicBackup is stored independently of Pic. Setting Pic never fills it, so it
                // holds a value only when a caller assigns one.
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

        public string PicUrl
        {
            get { return _picurl; }
            set
            {
                _isenabled_picurl = true;
                if (value != _picurl)
                {
                    _picurl = value;
                    NotifyPropertyChanged("PicUrl");
                }
            }
        }

        public string PicUrlBackup
        {
            get { return _picurlbackup; }
            set
            {
                _isenabled_picurlbackup = true;
                if (value != _picurlbackup)
                {
                    _picurlbackup = value;
                    NotifyPropertyChanged("PicUrlBackup");
                }
            }
        }

        public ColumnState PicUrlTag
        {
            get { return _picurltag; }
            set
            {
                _isenabled_picurltag = true;
                if (value != _picurltag)
                {
                    _picurltag = value;
                    NotifyPropertyChanged("PicUrlTag");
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

        public CrownCommonKeyPicType PicType
        {
            get { return _picType; }
            set
            {
                _isenabled_pictype = true;
                if (value != _picType)
                {
                    _picType = value;
                    NotifyPropertyChanged("PicType");
                }
            }
        }

        #region 是否更新字段
        /// <summary>
        /// These flag accessors neither raise PropertyChanged nor touch the data fields. Setting
        /// one to false clears the assignment record for that property without reverting its value.
        /// </summary>
        public bool IsEnabled_Extraideauuid
        {
            get { return _isenabled_extraideauuid; }
            set { _isenabled_extraideauuid = value; }
        }

        public bool IsEnabled_Picuuid
        {
            get { return _isenabled_picuuid; }
            set { _isenabled_picuuid = value; }
        }

        public bool IsEnabled_PicId
        {
            get { return _isenabled_picid; }
            set { _isenabled_picid = value; }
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

        public bool IsEnabled_PicUrl
        {
            get { return _isenabled_picurl; }
            set { _isenabled_picurl = value; }
        }

        public bool IsEnabled_PicUrlBackup
        {
            get { return _isenabled_picurlbackup; }
            set { _isenabled_picurlbackup = value; }
        }

        public bool IsEnabled_PicUrlTag
        {
            get { return _isenabled_picurltag; }
            set { _isenabled_picurltag = value; }
        }

        public bool IsEnabled_PicCdnUrl
        {
            get { return _isenabled_piccdnurl; }
            set { _isenabled_piccdnurl = value; }
        }

        public bool IsEnabled_PicType
        {
            get { return _isenabled_pictype; }
            set { _isenabled_pictype = value; }
        }
        #endregion
        #endregion


        #region 事件
        /// <summary>
        /// NonSerialized on the event's backing field keeps subscribers out of the serialized form.
        /// After deserialization the event therefore has no handlers until new ones are attached,
        /// while the data fields and the assignment flags are restored.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Private, so only the setters above raise the event. When nothing is subscribed, the null
        /// check makes the call a no-op.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
