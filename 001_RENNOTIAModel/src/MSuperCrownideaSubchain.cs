/*
 * Holds one subchain record as bindable properties: identifiers, a numeric id, name and URL
 * strings with backups and ColumnState tags, and a rank. Each property has an assignment flag set
 * by its setter, and PropertyChanged is raised only when a value actually changes. Static members
 * sort ranks into mobile and PC groups. The mobile checks test membership in fixed HashSets, while
 * the PC checks compare ranks by numeric range, so those depend on how the enum numbers its
 * members. Two reflection helpers translate between a rank and its DescriptionAttribute text, and
 * the static sets are handed out as the same shared instances through getter-only properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model
{
    [Serializable]
    public class MSuperCrownideaSubchain : INotifyPropertyChanged
    {
        /// <summary>
        /// Ranks counted as mobile activity 1 under StrongStyle: the three MobileActivity1Subchain
        /// ranks plus Activity1. IsMbActivity1 reads this set, and the MbActivity1Set getter
        /// returns this very instance.
        /// </summary>
        private static HashSet<SupercrownideaSubchainRank> mbActivity1Set = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.MobileActivity1Subchain3,
            SupercrownideaSubchainRank.MobileActivity1Subchain1,
            SupercrownideaSubchainRank.MobileActivity1Subchain2,
            SupercrownideaSubchainRank.Activity1
        };

        /// <summary>
        /// The same three subchain ranks without Activity1, read by IsMbActivity1Subchain and
        /// IsMbActivitySubchain.
        /// </summary>
        private static HashSet<SupercrownideaSubchainRank> mbActivity1SubchainSet = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.MobileActivity1Subchain3,
            SupercrownideaSubchainRank.MobileActivity1Subchain1,
            SupercrownideaSubchainRank.MobileActivity1Subchain2
        };

        /// <summary>
        /// Counterpart of mbActivity1Set for activity 2, read by IsMbActivity2 under StrongStyle
        /// and returned by MbActivity2Set.
        /// </summary>
        private static HashSet<SupercrownideaSubchainRank> mbActivity2Set = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.MobileActivity2Subchain3,
            SupercrownideaSubchainRank.MobileActivity2Subchain1,
            SupercrownideaSubchainRank.MobileActivity2Subchain2,
            SupercrownideaSubchainRank.Activity2
        };

        /// <summary>
        /// The activity 2 subchain ranks alone, read by IsMbActivity2Subchain and
        /// IsMbActivitySubchain.
        /// </summary>
        private static HashSet<SupercrownideaSubchainRank> mbActivity2SubchainSet = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.MobileActivity2Subchain3,
            SupercrownideaSubchainRank.MobileActivity2Subchain1,
            SupercrownideaSubchainRank.MobileActivity2Subchain2
        };

        /// <summary>
        /// IsPcActivity does not consult this set; it tests the value range from Activity1 to
        /// Activity2 instead. The two agree only while that range holds exactly these two ranks.
        /// </summary>
        private static HashSet<SupercrownideaSubchainRank> pcActivitySet = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.Activity2,
            SupercrownideaSubchainRank.Activity1
        };

        /// <summary>
        /// Per-column rank sets, four rows each, exposed through PcColumn1 to PcColumn5.
        /// IsPcColumns tests the whole Row1Column1 to Row4Column5 value range rather than these
        /// sets.
        /// </summary>
        private static HashSet<SupercrownideaSubchainRank> pcColumn1 = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.Row1Column1,
            SupercrownideaSubchainRank.Row2Column1,
            SupercrownideaSubchainRank.Row3Column1,
            SupercrownideaSubchainRank.Row4Column1
        };

        private static HashSet<SupercrownideaSubchainRank> pcColumn2 = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.Row1Column2,
            SupercrownideaSubchainRank.Row2Column2,
            SupercrownideaSubchainRank.Row3Column2,
            SupercrownideaSubchainRank.Row4Column2
        };
        private static HashSet<SupercrownideaSubchainRank> pcColumn3 = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.Row1Column3,
            SupercrownideaSubchainRank.Row2Column3,
            SupercrownideaSubchainRank.Row3Column3,
            SupercrownideaSubchainRank.Row4Column3
        };
        private static HashSet<SupercrownideaSubchainRank> pcColumn4 = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.Row1Column4,
            SupercrownideaSubchainRank.Row2Column4,
            SupercrownideaSubchainRank.Row3Column4,
            SupercrownideaSubchainRank.Row4Column4
        };
        private static HashSet<SupercrownideaSubchainRank> pcColumn5 = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.Row1Column5,
            SupercrownideaSubchainRank.Row2Column5,
            SupercrownideaSubchainRank.Row3Column5,
            SupercrownideaSubchainRank.Row4Column5
        };
        /// <summary>
        /// The four SubchainN ranks. IsMbSubchain tests membership in this set, while IsPcSubchain
        /// tests the Subchain1 to Subchain4 value range.
        /// </summary>
        private static HashSet<SupercrownideaSubchainRank> subchainSet = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.Subchain1,
            SupercrownideaSubchainRank.Subchain2,
            SupercrownideaSubchainRank.Subchain3,
            SupercrownideaSubchainRank.Subchain4
        };


        
        #region Fields

        /// <summary>
        /// Each value field has an _isenabled_ flag that starts false and is set true by that
        /// value's setter, whether or not the value changed.
        /// </summary>
        private string _extraideauuid;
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

        private string _name;
        private string _namebackup;
        private ColumnState _nametag;
        private SupercrownideaSubchainRank _rank;
        private long _subchainid;
        private string _subchainuuid;
        private string _url;
        private string _urlbackup;
        private ColumnState _urltag;
        #endregion Fields

        #region 属性

        public string Extraideauuid
        {
            get { return _extraideauuid; }
            set
            {
                // The flag is set before the comparison, so reassigning the current value still
                // marks the property as set but raises no event. Strings compare by content, so
                // null to null is no change.
                this._isenabled_extraideauuid = true;
                if (value != _extraideauuid)
                {
                    _extraideauuid = value;
                    this.NotifyPropertyChanged("Extraideauuid");
                }
            }
        }

        /// <summary>
        /// Flag accessors write only the flag and raise no event. Callers can clear them silently
        /// and later see which values were reassigned.
        /// </summary>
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

        public string Name
        {
            get { return _name; }
            set
            {
                _isenabled_name = true;
                if (value != _name)
                {
                    _name = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }

        public string NameBackup
        {
            get { return _namebackup; }
            set 
            {
                _isenabled_namebackup = true;
                if (value != _namebackup)
                {
                    _namebackup = value;
                    this.NotifyPropertyChanged("NameBackup");
                }
            }
        }

        public ColumnState NameTag
        {
            get { return _nametag; }
            set 
            {
                _isenabled_nametag = true;
                if (value != _nametag)
                {
                    _nametag = value;
                    this.NotifyPropertyChanged("NameTag");
                }
            }
        }

        public SupercrownideaSubchainRank Rank
        {
            get { return _rank; }
            set { 
                _isenabled_rank = true; 
                if (value != _rank)
                {
                    _rank = value;
                    this.NotifyPropertyChanged("Rank");
                }
            }
        }

        /// <summary>
        /// SubchainId starts at 0, so assigning 0 to a fresh object sets IsEnabled_SubchainId
        /// without raising PropertyChanged.
        /// </summary>
        public long SubchainId
        {
            get { return _subchainid; }
            set 
            {
                _isenabled_subchainid = true;
                if (value != _subchainid)
                {
                    _subchainid = value;
                    this.NotifyPropertyChanged("SubchainId");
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
                    this.NotifyPropertyChanged("Subchainuuid");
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
                    this.NotifyPropertyChanged("Url");
                }
            }
        }

        public string UrlBackup
        {
            get { return _urlbackup; }
            set 
            {
                _isenabled_urlbackup = true;
                if (value != _urlbackup)
                {
                    _urlbackup = value;
                    this.NotifyPropertyChanged("UrlBackup");
                }
            }
        }

        public ColumnState UrlTag
        {
            get { return _urltag; }
            set 
            {
                _isenabled_urltag = true;
                if (value != _urltag)
                {
                    _urltag = value;
                    this.NotifyPropertyChanged("UrlTag");
                }
            }
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// Returns the rank's Description text. It returns an empty string when no member of the
        /// rank's value has such an attribute. Members are read by field, not by the value's name,
        /// as twin names share a value and the name a value prints as is any of them.
        /// </summary>
        public static string GetRankDes(SupercrownideaSubchainRank rank)
        {
            // Walks the enum's public static fields, which are its members, and compares each
            // field's value with rank. A matching field without a Description is skipped and the
            // loop continues, so the first matching field that has one supplies the text.
            foreach (var rankType in typeof(SupercrownideaSubchainRank).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                if((SupercrownideaSubchainRank)rankType.GetValue(null) == rank)
                {
                    // Only the first DescriptionAttribute returned for the field is used.
                    var des = rankType.GetCustomAttributes(typeof(DescriptionAttribute), true);
                    if (des != null && des.Length > 0)
                        return ((DescriptionAttribute)des[0]).Description;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Scans the defined values in Enum.GetValues order and returns the first whose member's
        /// Description equals des by exact, case-sensitive comparison. When no Description matches,
        /// it returns None.
        /// </summary>
        public static SupercrownideaSubchainRank GetRankEnumValuebyDes(string des)
        {
            foreach (var rankEnum in Enum.GetValues(typeof(SupercrownideaSubchainRank)))
            {
                // The field is looked up by the name the value prints as, so only that name's
                // Description is compared for the value.
                var rankType = rankEnum.GetType().GetField(rankEnum.ToString());
                var attributes = rankType.GetCustomAttributes(typeof(DescriptionAttribute), true);
                // Members without a Description are skipped. The inner if has no braces, so it is
                // the sole body of the outer one.
                if (attributes != null && attributes.Length > 0)
                if (((DescriptionAttribute)attributes[0]).Description == des)
                    return ((SupercrownideaSubchainRank)rankEnum);
            }
            return SupercrownideaSubchainRank.None;
        }
        /// <summary>
        /// Under StrongStyle, any of the four ranks in mbActivity1Set counts; under any other style
        /// only Activity1 does. For example, MobileActivity1Subchain2 gives true under StrongStyle
        /// and false otherwise.
        /// </summary>
        public static bool IsMbActivity1(SupercrownideaSubchainRank rank, SuperCrownideaStyle style)
        {
            if (style == SuperCrownideaStyle.StrongStyle)
            {
                return mbActivity1Set.Contains(rank);
            }
            else
            {
                return (rank == SupercrownideaSubchainRank.Activity1);
            }
        }

        /// <summary>
        /// Independent of style: true only for the three MobileActivity1Subchain ranks, so
        /// Activity1 itself gives false here.
        /// </summary>
        public static bool IsMbActivity1Subchain(SupercrownideaSubchainRank rank)
        {
            return mbActivity1SubchainSet.Contains(rank);
        }

        /// <summary>
        /// Same rule as IsMbActivity1, applied to activity 2: StrongStyle checks mbActivity2Set,
        /// and any other style accepts only Activity2.
        /// </summary>
        public static bool IsMbActivity2(SupercrownideaSubchainRank rank, SuperCrownideaStyle style)
        {
            if (style == SuperCrownideaStyle.StrongStyle)
            {
                return mbActivity2Set.Contains(rank);
            }
            else
            {
                return (rank == SupercrownideaSubchainRank.Activity2);
            }
        }

        public static bool IsMbActivity2Subchain(SupercrownideaSubchainRank rank)
        {
            return mbActivity2SubchainSet.Contains(rank);
        }

        /// <summary>
        /// True for Activity1 or Activity2 whatever the style. IsMbActivity1 and IsMbActivity2
        /// differ, because under StrongStyle their result also covers subchain ranks.
        /// </summary>
        public static bool IsMbActivityDes(SupercrownideaSubchainRank rank)
        {
            return (rank == SupercrownideaSubchainRank.Activity1 || rank == SupercrownideaSubchainRank.Activity2);
        }

        /// <summary>
        /// True for any of the six mobile activity subchain ranks from both sets; Activity1 and
        /// Activity2 themselves give false.
        /// </summary>
        public static bool IsMbActivitySubchain(SupercrownideaSubchainRank rank)
        {
            return (mbActivity1SubchainSet.Contains(rank)||mbActivity2SubchainSet.Contains(rank));
        }

        public static bool IsMbSubchain(SupercrownideaSubchainRank rank)
        {
            return subchainSet.Contains(rank);
        }

        /// <summary>
        /// Returns the shared static set itself, not a copy, so adding or removing ranks through it
        /// changes what IsMbActivity1 reports under StrongStyle.
        /// </summary>
        public static HashSet<SupercrownideaSubchainRank> MbActivity1Set
        {
            get { return mbActivity1Set; }
        }

        public static HashSet<SupercrownideaSubchainRank> MbActivity2Set
        {
            get {
                return mbActivity2Set;
            }
        }

        /// <summary>
        /// Compares underlying enum values as an inclusive range, so the result follows how members
        /// are numbered, not the contents of pcActivitySet.
        /// </summary>
        public static bool IsPcActivity(SupercrownideaSubchainRank rank)
        {
            return rank >= SupercrownideaSubchainRank.Activity1 && rank <= SupercrownideaSubchainRank.Activity2;
        }

        /// <summary>
        /// Inclusive value range from Row1Column1 to Row4Column5. Any rank numbered inside it
        /// counts, whether or not it appears in one of the PcColumn sets.
        /// </summary>
        public static bool IsPcColumns(SupercrownideaSubchainRank rank)
        {
            return rank >= SupercrownideaSubchainRank.Row1Column1 && rank <= SupercrownideaSubchainRank.Row4Column5;
        }

        /// <summary>
        /// Range test over Subchain1 to Subchain4, unlike IsMbSubchain, which checks membership in
        /// subchainSet. The two agree only while that range holds exactly those four ranks.
        /// </summary>
        public static bool IsPcSubchain(SupercrownideaSubchainRank rank)
        {
            return rank >= SupercrownideaSubchainRank.Subchain1 && rank <= SupercrownideaSubchainRank.Subchain4;
        }

        public static HashSet<SupercrownideaSubchainRank> PcActivitySet
        {
            get { return pcActivitySet; }
        }

        /// <summary>
        /// Each PcColumn getter returns its shared set instance, not a copy.
        /// </summary>
        public static HashSet<SupercrownideaSubchainRank> PcColumn1
        {
            get
            {
                return pcColumn1;
            }
        }
        public static HashSet<SupercrownideaSubchainRank> PcColumn2
        {
            get
            {
                return pcColumn2;
            }
        }
        public static HashSet<SupercrownideaSubchainRank> PcColumn3
        {
            get
            {
                return pcColumn3;
            }
        }
        public static HashSet<SupercrownideaSubchainRank> PcColumn4
        {
            get
            {
                return pcColumn4;
            }
        }
        public static HashSet<SupercrownideaSubchainRank> PcColumn5
        {
            get
            {
                return pcColumn5;
            }
        }
        /// <summary>
        /// Returns the same set that IsMbSubchain reads, so changes made through it alter that
        /// check.
        /// </summary>
        public static HashSet<SupercrownideaSubchainRank> SubchainSet
        {
            get { return subchainSet; }
        }
        #endregion

        #region 接口：INotifyPropertyChanged 成员

        /// <summary>
        /// Subscribers are excluded from serialization, so a deserialized instance has no handlers
        /// until they are attached again.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name, and does nothing when no handler is
        /// attached.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion 接口：INotifyPropertyChanged 成员
    }
}
