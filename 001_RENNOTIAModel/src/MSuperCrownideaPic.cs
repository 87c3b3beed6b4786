/*
 * Holds a picture record as bindable properties: identifiers, a numeric id, a type code, picture
 * and URL strings with backups, and two ColumnState tags, each paired with an assignment flag.
 * Each value setter marks its flag true first and raises PropertyChanged with the property's name
 * only when the value actually changes. The IsEnabled_ properties expose the flags for direct
 * reading and writing without notification. Two helper methods classify the record by its PicType
 * code. The event's backing field is excluded from serialization, so subscribers are not carried
 * into a serialized copy.
 */
using System;
using System.ComponentModel;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model
{
    [Serializable]
    public class MSuperCrownideaPic : INotifyPropertyChanged
    {
        /// <summary>
        /// Each string, number and tag field below is paired with an _isenabled_ flag of matching
        /// name. The flags start false, and only the paired setter or its IsEnabled_ property
        /// changes them.
        /// </summary>
        private string _extraideauuid;        
        private bool _isenabled_extraideauuid;
        private bool _isenabled_pic;
        private bool _isenabled_picbackup;
        private bool _isenabled_piccdnurl;
        private bool _isenabled_picid;
        private bool _isenabled_pictag;
        private bool _isenabled_pictype;
        private bool _isenabled_picurl;
        private bool _isenabled_picurlbackup;
        private bool _isenabled_picurltag;
        private bool _isenabled_picuuid;
        private string _pic;
        private string _picbackup;
        private string _piccdnurl;
        private long _picid;
        private ColumnState _pictag;
        private int _picType;
        private string _picurl;
        private string _picurlbackup;
        private ColumnState _picurltag;
        private string _picuuid;

        #region 属性
        public string Extraideauuid
        {
            get { return _extraideauuid; }
            set 
            {
                _isenabled_extraideauuid = true;
                if (value != _extraideauuid)
                {
                    _extraideauuid = value;
                    this.NotifyPropertyChanged("Extraideauuid");
                }
            }
        }

        /// <summary>
        /// Flag properties like this one set or clear the flag alone. They neither touch the paired
        /// value nor raise PropertyChanged, so clearing a flag is silent.
        /// </summary>
        public bool IsEnabled_Extraideauuid
        {
            get { return _isenabled_extraideauuid; }
            set { _isenabled_extraideauuid = value; }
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

        public bool IsEnabled_PicCdnUrl
        {
            get { return _isenabled_piccdnurl; }
            set { _isenabled_piccdnurl = value; }
        }

        public bool IsEnabled_PicId
        {
            get { return _isenabled_picid; }
            set { _isenabled_picid = value; }
        }

        public bool IsEnabled_PicTag
        {
            get { return _isenabled_pictag; }
            set { _isenabled_pictag = value; }
        }

        public bool IsEnabled_PicType
        {
            get { return _isenabled_pictype; }
            set { _isenabled_pictype = value; }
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

        public bool IsEnabled_Picuuid
        {
            get { return _isenabled_picuuid; }
            set { _isenabled_picuuid = value; }
        }

        public string Pic
        {
            get { return _pic; }
            set
            {
                // The flag is marked before comparing, so reassigning the current Pic still sets
                // it. The event fires only for a string with different content; null to null
                // counts as unchanged.
                _isenabled_pic = true; 
                if (value != _pic)
                {
                    _pic = value;
                    this.NotifyPropertyChanged("Pic");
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
                    this.NotifyPropertyChanged("PicBackup");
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
                    this.NotifyPropertyChanged("PicCdnUrl");
                }
            }
        }

        /// <summary>
        /// PicId and PicType are value types, so they read 0 until assigned. Setting 0 on a fresh
        /// object marks the flag but raises no event, because the value does not change.
        /// </summary>
        public long PicId
        {
            get { return _picid; }
            set
            {
                _isenabled_picid = true;
                if (value != _picid)
                {
                    _picid = value;
                    this.NotifyPropertyChanged("PicId");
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
                    this.NotifyPropertyChanged("PicTag");
                }
            }
        }

        /// <summary>
        /// PicType is the code that IsMbActivityImg and IsMbMainImg test. Changing it raises
        /// PropertyChanged for PicType only, not for those methods' results.
        /// </summary>
        public int PicType
        {
            get { return _picType; }
            set 
            {
                _isenabled_pictype = true;
                if (value != _picType)
                {
                    _picType = value;
                    this.NotifyPropertyChanged("PicType");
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
                    this.NotifyPropertyChanged("PicUrl");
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
                    this.NotifyPropertyChanged("PicUrlBackup");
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
                    this.NotifyPropertyChanged("PicUrlTag");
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
                    this.NotifyPropertyChanged("Picuuid");
                }
            }
        }

        /// <summary>
        /// True only for a PicType of 1 or 2, checked as an inclusive range: 2 gives true, while 0
        /// and 3 give false. It reads through the property getter, so the assignment flag is
        /// untouched.
        /// </summary>
        public bool IsMbActivityImg()
        {
            return PicType >= 1 && PicType <= 2;
        }

        /// <summary>
        /// True only for a PicType of 0. A value outside 0 to 2, such as -1 or 5, makes both this
        /// method and IsMbActivityImg return false, and no value makes both true.
        /// </summary>
        public bool IsMbMainImg()
        {
            return PicType == 0;
        }
        #endregion

        #region 接口：INotifyPropertyChanged 成员
        /// <summary>
        /// The field target puts NonSerialized on the delegate field, so subscribers stay out of
        /// serialization. A deserialized object starts with no handlers until they are attached
        /// again.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given property name, and does nothing when no handler is
        /// attached.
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
