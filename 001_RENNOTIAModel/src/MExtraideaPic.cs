using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Picture of an extra idea (ExtraideaPic table). Each setter marks its IsEnabled_ flag.
    /// </summary>
    public class MExtraideaPic : INotifyPropertyChanged
    {
        private string _extraideauuid;
        private string _pic;
        private string _picBackup;
        private string _picCdnUrl;
        private long _picId;
        private MelrorixEnum.ColumnState _picTag;
        private string _picUrl;
        private string _picUrlBackup;
        private MelrorixEnum.ColumnState _picUrlTag;
        private string _picuuid;
        private bool _isenabled_pic;
        private bool _isenabled_picbackup;
        private bool _isenabled_piccdnurl;
        private bool _isenabled_picid;
        private bool _isenabled_pictag;
        private bool _isenabled_picurl;
        private bool _isenabled_picurlbackup;
        private bool _isenabled_picurltag;
        private bool _isenabled_picuuid;

        public string Extraideauuid
        {
            get { return _extraideauuid; }
            set
            {
                if (value != _extraideauuid)
                {
                    _extraideauuid = value;
                    NotifyPropertyChanged("Extraideauuid");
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
            get { return _picBackup; }
            set
            {
                _isenabled_picbackup = true;
                if (value != _picBackup)
                {
                    _picBackup = value;
                    NotifyPropertyChanged("PicBackup");
                }
            }
        }

        public string PicCdnUrl
        {
            get { return _picCdnUrl; }
            set
            {
                _isenabled_piccdnurl = true;
                if (value != _picCdnUrl)
                {
                    _picCdnUrl = value;
                    NotifyPropertyChanged("PicCdnUrl");
                }
            }
        }

        public long PicId
        {
            get { return _picId; }
            set
            {
                _isenabled_picid = true;
                if (value != _picId)
                {
                    _picId = value;
                    NotifyPropertyChanged("PicId");
                }
            }
        }

        public MelrorixEnum.ColumnState PicTag
        {
            get { return _picTag; }
            set
            {
                _isenabled_pictag = true;
                if (value != _picTag)
                {
                    _picTag = value;
                    NotifyPropertyChanged("PicTag");
                }
            }
        }

        public string PicUrl
        {
            get { return _picUrl; }
            set
            {
                _isenabled_picurl = true;
                if (value != _picUrl)
                {
                    _picUrl = value;
                    NotifyPropertyChanged("PicUrl");
                }
            }
        }

        public string PicUrlBackup
        {
            get { return _picUrlBackup; }
            set
            {
                _isenabled_picurlbackup = true;
                if (value != _picUrlBackup)
                {
                    _picUrlBackup = value;
                    NotifyPropertyChanged("PicUrlBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState PicUrlTag
        {
            get { return _picUrlTag; }
            set
            {
                _isenabled_picurltag = true;
                if (value != _picUrlTag)
                {
                    _picUrlTag = value;
                    NotifyPropertyChanged("PicUrlTag");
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


        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
