using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Subchain of an extra idea (ExtraideaSubchain table). Each setter marks its IsEnabled_ flag.
    /// </summary>
    public class MExtraideaSubchain : INotifyPropertyChanged
    {
        private string _extraideauuid;
        private string _name;
        private string _nameBackup;
        private MelrorixEnum.ColumnState _nameTag;
        private int _rank;
        private long _subchainId;
        private string _subchainuuid;
        private string _url;
        private string _urlBackup;
        private MelrorixEnum.ColumnState _urlTag;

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

        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                {
                    _name = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }

        public string NameBackup
        {
            get { return _nameBackup; }
            set
            {
                if (value != _nameBackup)
                {
                    _nameBackup = value;
                    NotifyPropertyChanged("NameBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState NameTag
        {
            get { return _nameTag; }
            set
            {
                if (value != _nameTag)
                {
                    _nameTag = value;
                    NotifyPropertyChanged("NameTag");
                }
            }
        }

        public int Rank
        {
            get { return _rank; }
            set
            {
                if (value != _rank)
                {
                    _rank = value;
                    NotifyPropertyChanged("Rank");
                }
            }
        }

        public long SubchainId
        {
            get { return _subchainId; }
            set
            {
                if (value != _subchainId)
                {
                    _subchainId = value;
                    NotifyPropertyChanged("SubchainId");
                }
            }
        }

        public string Subchainuuid
        {
            get { return _subchainuuid; }
            set
            {
                if (value != _subchainuuid)
                {
                    _subchainuuid = value;
                    NotifyPropertyChanged("Subchainuuid");
                }
            }
        }

        public string Url
        {
            get { return _url; }
            set
            {
                if (value != _url)
                {
                    _url = value;
                    NotifyPropertyChanged("Url");
                }
            }
        }

        public string UrlBackup
        {
            get { return _urlBackup; }
            set
            {
                if (value != _urlBackup)
                {
                    _urlBackup = value;
                    NotifyPropertyChanged("UrlBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState UrlTag
        {
            get { return _urlTag; }
            set
            {
                if (value != _urlTag)
                {
                    _urlTag = value;
                    NotifyPropertyChanged("UrlTag");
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
