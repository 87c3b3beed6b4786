using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// One subchain of a crown common key. Each setter marks its IsEnabled_ flag.
    /// </summary>
    public class MCrownCommonKeySubchain : INotifyPropertyChanged
    {
        private string _extraideauuid;
        private string _name;
        private string _nameBackup;
        private MelrorixEnum.ColumnState _nameTag;
        private CrownCommonKeySubchainRank _rank;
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

        /// <summary>
        /// The ranks of the mobile page 1: its name and its eight subchains.
        /// </summary>
        public static HashSet<CrownCommonKeySubchainRank> MbPage1Set { get; } = new HashSet<CrownCommonKeySubchainRank>
        {
            CrownCommonKeySubchainRank.Page1Name, CrownCommonKeySubchainRank.Page1Subchain1, CrownCommonKeySubchainRank.Page1Subchain2, CrownCommonKeySubchainRank.Page1Subchain3, CrownCommonKeySubchainRank.Page1Subchain4, CrownCommonKeySubchainRank.Page1Subchain5, CrownCommonKeySubchainRank.Page1Subchain6, CrownCommonKeySubchainRank.Page1Subchain7, CrownCommonKeySubchainRank.Page1Subchain8
        };

        /// <summary>
        /// The ranks of the mobile page 2: its name and its eight subchains.
        /// </summary>
        public static HashSet<CrownCommonKeySubchainRank> MbPage2Set { get; } = new HashSet<CrownCommonKeySubchainRank>
        {
            CrownCommonKeySubchainRank.Page2Name, CrownCommonKeySubchainRank.Page2Subchain1, CrownCommonKeySubchainRank.Page2Subchain2, CrownCommonKeySubchainRank.Page2Subchain3, CrownCommonKeySubchainRank.Page2Subchain4, CrownCommonKeySubchainRank.Page2Subchain5, CrownCommonKeySubchainRank.Page2Subchain6, CrownCommonKeySubchainRank.Page2Subchain7, CrownCommonKeySubchainRank.Page2Subchain8
        };

        /// <summary>
        /// The ranks of the mobile page 3: its name and its eight subchains.
        /// </summary>
        public static HashSet<CrownCommonKeySubchainRank> MbPage3Set { get; } = new HashSet<CrownCommonKeySubchainRank>
        {
            CrownCommonKeySubchainRank.Page3Name, CrownCommonKeySubchainRank.Page3Subchain1, CrownCommonKeySubchainRank.Page3Subchain2, CrownCommonKeySubchainRank.Page3Subchain3, CrownCommonKeySubchainRank.Page3Subchain4, CrownCommonKeySubchainRank.Page3Subchain5, CrownCommonKeySubchainRank.Page3Subchain6, CrownCommonKeySubchainRank.Page3Subchain7, CrownCommonKeySubchainRank.Page3Subchain8
        };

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

        public CrownCommonKeySubchainRank Rank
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
        /// The rank's Description text (for example "第1行第2列"), or its name when it has none. The
        /// field is found by value: a twin name (PC_ROW2_TITLE of Row2Name) may be what ToString gives.
        /// </summary>
        public static string GetRankDes(CrownCommonKeySubchainRank rank)
        {
            var field = Array.Find(typeof(CrownCommonKeySubchainRank).GetFields(), f => f.IsLiteral && rank.Equals(f.GetValue(null)) && f.IsDefined(typeof(DescriptionAttribute), false));
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? rank.ToString() : attribute.Description;
        }

        /// <summary>
        /// The rank's name among the described ones (Row2Name): ToString may give any name of its value (PC_ROW2_TITLE,
        /// Pc2RowName ...), and the readers that take the row and column from the name want that one.
        /// </summary>
        public static string GetRankName(CrownCommonKeySubchainRank rank)
        {
            var field = Array.Find(typeof(CrownCommonKeySubchainRank).GetFields(), f => f.IsLiteral && rank.Equals(f.GetValue(null)) && f.IsDefined(typeof(DescriptionAttribute), false));
            return field == null ? rank.ToString() : field.Name;
        }

        // Mobile ranks: page n (1 to 3) is PagenName followed by its 8 links. PC ranks: row n (1 to
        // 4) is RownName followed by its 8 links.
        private static bool InRange(CrownCommonKeySubchainRank rank, CrownCommonKeySubchainRank first, CrownCommonKeySubchainRank last)
        {
            return rank >= first && rank <= last;
        }

        public static bool IsMbPageName(CrownCommonKeySubchainRank rank)
        {
            return rank == CrownCommonKeySubchainRank.Page1Name || rank == CrownCommonKeySubchainRank.Page2Name || rank == CrownCommonKeySubchainRank.Page3Name;
        }

        public static bool IsMbPage1Subchain(CrownCommonKeySubchainRank rank)
        {
            return InRange(rank, CrownCommonKeySubchainRank.Page1Subchain1, CrownCommonKeySubchainRank.Page1Subchain8);
        }

        public static bool IsMbPage2Subchain(CrownCommonKeySubchainRank rank)
        {
            return InRange(rank, CrownCommonKeySubchainRank.Page2Subchain1, CrownCommonKeySubchainRank.Page2Subchain8);
        }

        public static bool IsMbPage3Subchain(CrownCommonKeySubchainRank rank)
        {
            return InRange(rank, CrownCommonKeySubchainRank.Page3Subchain1, CrownCommonKeySubchainRank.Page3Subchain8);
        }

        public static bool IsMbPageSubchain(CrownCommonKeySubchainRank rank)
        {
            return IsMbPage1Subchain(rank) || IsMbPage2Subchain(rank) || IsMbPage3Subchain(rank);
        }

        /// <summary>
        /// The links of page 1 other than its last one, which is the "更多" (more) link.
        /// </summary>
        public static bool IsMbPage1NoMoreSubchain(CrownCommonKeySubchainRank rank)
        {
            return InRange(rank, CrownCommonKeySubchainRank.Page1Subchain1, CrownCommonKeySubchainRank.Page1Subchain7);
        }

        public static bool IsMbPage2NoMoreSubchain(CrownCommonKeySubchainRank rank)
        {
            return InRange(rank, CrownCommonKeySubchainRank.Page2Subchain1, CrownCommonKeySubchainRank.Page2Subchain7);
        }

        public static bool IsMbPage3NoMoreSubchain(CrownCommonKeySubchainRank rank)
        {
            return InRange(rank, CrownCommonKeySubchainRank.Page3Subchain1, CrownCommonKeySubchainRank.Page3Subchain7);
        }

        /// <summary>
        /// The links a page may fill when it shows a picture: all but its sixth and seventh (MOBILE_KEYWORD_PIC_EMPTY), so
        /// its "更多" link, which the wizard names, too.
        /// </summary>
        public static bool IsMbPage1SubchainHasPic(CrownCommonKeySubchainRank rank)
        {
            return !InRange(rank, CrownCommonKeySubchainRank.Page1Subchain6, CrownCommonKeySubchainRank.Page1Subchain7);
        }

        public static bool IsMbPage2SubchainHasPic(CrownCommonKeySubchainRank rank)
        {
            return !InRange(rank, CrownCommonKeySubchainRank.Page2Subchain6, CrownCommonKeySubchainRank.Page2Subchain7);
        }

        public static bool IsMbPage3SubchainHasPic(CrownCommonKeySubchainRank rank)
        {
            return !InRange(rank, CrownCommonKeySubchainRank.Page3Subchain6, CrownCommonKeySubchainRank.Page3Subchain7);
        }

        public static bool IsPCRowName(CrownCommonKeySubchainRank rank)
        {
            return rank == CrownCommonKeySubchainRank.Row1Name || rank == CrownCommonKeySubchainRank.Row2Name || rank == CrownCommonKeySubchainRank.Row3Name || rank == CrownCommonKeySubchainRank.Row4Name;
        }

        public static bool IsPCRow1Subchain(CrownCommonKeySubchainRank rank)
        {
            return InRange(rank, CrownCommonKeySubchainRank.Row1Subchain1, CrownCommonKeySubchainRank.Row1Subchain8);
        }

        public static bool IsPCRow2Subchain(CrownCommonKeySubchainRank rank)
        {
            return InRange(rank, CrownCommonKeySubchainRank.Row2Subchain1, CrownCommonKeySubchainRank.Row2Subchain8);
        }

        public static bool IsPCRow3Subchain(CrownCommonKeySubchainRank rank)
        {
            return InRange(rank, CrownCommonKeySubchainRank.Row3Subchain1, CrownCommonKeySubchainRank.Row3Subchain8);
        }

        public static bool IsPCRow4Subchain(CrownCommonKeySubchainRank rank)
        {
            return InRange(rank, CrownCommonKeySubchainRank.Row4Subchain1, CrownCommonKeySubchainRank.Row4Subchain8);
        }

        public static bool IsPCRowSubchain(CrownCommonKeySubchainRank rank)
        {
            return IsPCRow1Subchain(rank) || IsPCRow2Subchain(rank) || IsPCRow3Subchain(rank) || IsPCRow4Subchain(rank);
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
