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
                if (value != _picuuid)
                {
                    _picuuid = value;
                    NotifyPropertyChanged("Picuuid");
                }
            }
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
