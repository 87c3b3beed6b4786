using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// One subchain (cell) of a crown list. Each setter marks its IsEnabled_ flag. Ranks run row by row, SUBCHAIN_COUNT_ONE_ROW cells to a row.
    /// </summary>
    public class MCrownListSubchain : INotifyPropertyChanged
    {
        public static readonly int SUBCHAIN_COUNT_ONE_ROW = 6;

        private string _extraideauuid;
        private string _name;
        private string _nameBackup;
        private MelrorixEnum.ColumnState _nameTag;
        private CrownListSubchainRank _rank;
        private long _subchainId;
        private string _subchainuuid;
        private string _url;
        private string _urlBackup;
        private MelrorixEnum.ColumnState _urlTag;
        private bool _isenabled_extraideauuid;
        private bool _isenabled_name;
        private bool _isenabled_namebackup;
        private bool _isenabled_nametag;
        private bool _isenabled_rank;
        private bool _isenabled_subchainid;
        private bool _isenabled_subchainuuid;
        private bool _isenabled_url;
        private bool _isenabled_urlbackup;
        private bool _isenabled_urltag;

        /// <summary>
        /// Column (from 1) of the cell, from its rank, as the CrownListSubchain entity gives it.
        /// </summary>
        public int ColIndex
        {
            get { return ((int)Rank - 1) % SUBCHAIN_COUNT_ONE_ROW + 1; }
        }

        public string Extraideauuid
        {
            get { return _extraideauuid; }
            set
            {
                _isenabled_extraideauuid = true;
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
                _isenabled_name = true;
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
                _isenabled_namebackup = true;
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
                _isenabled_nametag = true;
                if (value != _nameTag)
                {
                    _nameTag = value;
                    NotifyPropertyChanged("NameTag");
                }
            }
        }

        public CrownListSubchainRank Rank
        {
            get { return _rank; }
            set
            {
                _isenabled_rank = true;
                if (value != _rank)
                {
                    _rank = value;
                    NotifyPropertyChanged("Rank");
                }
            }
        }

        /// <summary>
        /// Row (from 1) of the cell, from its rank.
        /// </summary>
        public int RowIndex
        {
            get { return ((int)Rank - 1) / SUBCHAIN_COUNT_ONE_ROW + 1; }
        }

        public long SubchainId
        {
            get { return _subchainId; }
            set
            {
                _isenabled_subchainid = true;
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
                _isenabled_subchainuuid = true;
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
                _isenabled_url = true;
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
                _isenabled_urlbackup = true;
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
                _isenabled_urltag = true;
                if (value != _urlTag)
                {
                    _urlTag = value;
                    NotifyPropertyChanged("UrlTag");
                }
            }
        }

        public bool IsEnabled_Extraideauuid
        {
            get { return _isenabled_extraideauuid; }
            set { _isenabled_extraideauuid = value; }
        }

        public bool IsEnabled_Name
        {
            get { return _isenabled_name; }
            set { _isenabled_name = value; }
        }

        public bool IsEnabled_NameBackup
        {
            get { return _isenabled_namebackup; }
            set { _isenabled_namebackup = value; }
        }

        public bool IsEnabled_NameTag
        {
            get { return _isenabled_nametag; }
            set { _isenabled_nametag = value; }
        }

        public bool IsEnabled_Rank
        {
            get { return _isenabled_rank; }
            set { _isenabled_rank = value; }
        }

        public bool IsEnabled_SubchainId
        {
            get { return _isenabled_subchainid; }
            set { _isenabled_subchainid = value; }
        }

        public bool IsEnabled_Subchainuuid
        {
            get { return _isenabled_subchainuuid; }
            set { _isenabled_subchainuuid = value; }
        }

        public bool IsEnabled_Url
        {
            get { return _isenabled_url; }
            set { _isenabled_url = value; }
        }

        public bool IsEnabled_UrlBackup
        {
            get { return _isenabled_urlbackup; }
            set { _isenabled_urlbackup = value; }
        }

        public bool IsEnabled_UrlTag
        {
            get { return _isenabled_urltag; }
            set { _isenabled_urltag = value; }
        }

        /// <summary>
        /// The rank's Description text (for example "第1行第2列"), or its name when it has none.
        /// </summary>
        public static string GetRankDes(CrownListSubchainRank rank)
        {
            var field = typeof(CrownListSubchainRank).GetField(GetRankName(rank));
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? rank.ToString() : attribute.Description;
        }

        /// <summary>
        /// The rank's name among the described ones (Row2Subchain3): ToString may give any name of its value (RP9,
        /// Row2Col3Name ...), and the readers that take the row and column from the name want that one.
        /// </summary>
        public static string GetRankName(CrownListSubchainRank rank)
        {
            var field = Array.Find(typeof(CrownListSubchainRank).GetFields(), f => f.IsLiteral && rank.Equals(f.GetValue(null)) && f.IsDefined(typeof(DescriptionAttribute), false));
            return field == null ? rank.ToString() : field.Name;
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
