/*
 * Holds model objects for subchain and picture entries, plus containers of result lists. The two
 * INotifyPropertyChanged classes keep each value behind a setter that does two things: it marks a
 * matching IsEnabled flag as soon as the value is assigned, and it raises PropertyChanged only
 * when the value actually differs. A flag can later be read or cleared through its IsEnabled_
 * property without any event. MSuperCrownideaSubchain also carries static helpers that map
 * SupercrownideaSubchainRank values to and from their Description text and sort ranks into groups,
 * either by integer range or by fixed static sets. The three remaining classes expose pre-created
 * lists that callers fill and read directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
namespace RENNOTIA.Model
{
    /// <summary>
    /// One subchain entry: ids, a name and a url, each with a backup copy and a ColumnState tag,
    /// plus a rank. Every public setter updates an IsEnabled flag as well as the value.
    /// </summary>
    [Serializable]
    public class MSuperCrownideaSubchain : INotifyPropertyChanged
    {
        #region member var
        /// <summary>
        /// Fields start at their type defaults (null strings, 0 for the id, the zero enum value)
        /// until a setter runs. The property setters are the only members here that change them and
        /// raise change events.
        /// </summary>
        private string _extraideauuid;
        private string _subchainuuid;
        private long _subchainid ;
        private string _name;
        private string _namebackup;
        private MelrorixEnum.ColumnState _nametag;
        private string _url;
        private string _urlbackup;
        private MelrorixEnum.ColumnState _urltag;
        private SupercrownideaSubchainRank _rank;

        /// <summary>
        /// Each flag pairs with the field of the same suffix. All start false and become true on
        /// the first assignment through the property. They stay true until an IsEnabled_ setter
        /// clears them, and this happens even when the assigned value equals the stored one.
        /// </summary>
        private bool _isenabled_extraideauuid = false;
        private bool _isenabled_subchainuuid = false;
        private bool _isenabled_subchainid = false;
        private bool _isenabled_name = false;
        private bool _isenabled_namebackup = false;
        private bool _isenabled_nametag = false;
        private bool _isenabled_url = false;
        private bool _isenabled_urlbackup = false;
        private bool _isenabled_urltag = false;
        private bool _isenabled_rank = false;
        #endregion

        /// <summary>
        /// Scans every enum value for one equal to rank and returns the text of the first
        /// DescriptionAttribute on that member's field. If no matching member carries a
        /// description, the result is string.Empty. A cast integer that matches no defined member
        /// also gives string.Empty.
        /// </summary>
        public static string GetRankDes(SupercrownideaSubchainRank rank)
        {
            foreach (var v in Enum.GetValues(typeof(SupercrownideaSubchainRank)))
            {
                // Enum.GetValues yields boxed values, so each one is unboxed to the enum type
                // before the equality test.
                SupercrownideaSubchainRank r = (SupercrownideaSubchainRank)v;
                if (r == rank)
                {
                    // ToString on the boxed value gives its member name, and GetField uses that
                    // name to reach the declared field where the attribute is attached.
                    object[] obj = v.GetType().GetField(v.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), true);
                    if (obj != null && obj.Length > 0)
                    {
                        // Only the first description is used. The type filter passed to
                        // GetCustomAttributes limits the array to DescriptionAttribute, so the
                        // as-cast yields that attribute.
                        DescriptionAttribute da = obj[0] as DescriptionAttribute;
                        return da.Description;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Reverse lookup of GetRankDes. It returns the first member, in Enum.GetValues order
        /// (sorted by underlying value), whose description equals des under case-sensitive ordinal
        /// string comparison. Members without a description are skipped.
        /// </summary>
        public static SupercrownideaSubchainRank GetRankEnumValuebyDes(string des)
        {
            foreach (var v in Enum.GetValues(typeof(SupercrownideaSubchainRank)))
            {
                // Same reflection path as GetRankDes, but applied to every member rather than only
                // one matching a given value.
                object[] obj = v.GetType().GetField(v.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), true);
                if (obj != null && obj.Length > 0)
                {
                    DescriptionAttribute da = obj[0] as DescriptionAttribute;
                    if(da.Description == des)
                    {
                        // The first match wins, so if two members shared a description, the one
                        // with the lower underlying value would be returned.
                        return (SupercrownideaSubchainRank)v;
                    }
                }
            }
            // An unknown des falls through to None, so callers cannot tell an unmatched string
            // from a member whose description maps to None.
            return SupercrownideaSubchainRank.None;
        }

        /// <summary>
        /// True only for ranks whose integer value is 1 to 4 inclusive. Zero and negatives are
        /// excluded, so a rank cast from 4 passes while one cast from 5 fails and belongs to
        /// IsPcActivity instead.
        /// </summary>
        public static bool IsPcSubchain(SupercrownideaSubchainRank rank)
        {
            return (int)rank > 0 && (int)rank <= 4;
        }
        /// <summary>
        /// Covers the integer values 5 and 6 only. The three ranges 1–4, 5–6 and 7–26 do not
        /// overlap, so at most one of IsPcSubchain, IsPcActivity and IsPcColumns is true for any
        /// rank.
        /// </summary>
        public static bool IsPcActivity(SupercrownideaSubchainRank rank)
        {
            return (int)rank >= 5 && (int)rank <= 6;
        }
        /// <summary>
        /// Inclusive range 7 to 26, which is twenty values. A rank at 0, below 0 or above 26 falls
        /// in none of the three ranges.
        /// </summary>
        public static bool IsPcColumns(SupercrownideaSubchainRank rank)
        {
            return (int)rank >= 7 && (int)rank <= 26;
        }
        /// <summary>
        /// Activity1 together with its three mobile subchains. IsMbActivity1 consults it only in
        /// StrongStyle, and MbActivity1Set exposes it.
        /// </summary>
        static HashSet<SupercrownideaSubchainRank> mbActivity1Set = new HashSet<SupercrownideaSubchainRank>() 
        {
            SupercrownideaSubchainRank.MobileActivity1Subchain3,
            SupercrownideaSubchainRank.MobileActivity1Subchain1,
            SupercrownideaSubchainRank.MobileActivity1Subchain2,
            SupercrownideaSubchainRank.Activity1,
        };
        /// <summary>
        /// Counterpart of mbActivity1Set for activity 2. It is read by IsMbActivity2 in StrongStyle
        /// and exposed through MbActivity2Set.
        /// </summary>
        static HashSet<SupercrownideaSubchainRank> mbActivity2Set = new HashSet<SupercrownideaSubchainRank>() 
        {
            SupercrownideaSubchainRank.MobileActivity2Subchain3,
            SupercrownideaSubchainRank.MobileActivity2Subchain1,
            SupercrownideaSubchainRank.MobileActivity2Subchain2,
            SupercrownideaSubchainRank.Activity2,
        };
        /// <summary>
        /// Five static sets, one per column number, each holding rows 1 to 4 of that column, twenty
        /// members in total. They are reached only through the PcColumn properties; no method in
        /// this class tests membership in them.
        /// </summary>
        static HashSet<SupercrownideaSubchainRank> pcColumn1 = new HashSet<SupercrownideaSubchainRank>() 
        {
            SupercrownideaSubchainRank.Row1Column1,
            SupercrownideaSubchainRank.Row2Column1,
            SupercrownideaSubchainRank.Row3Column1,
            SupercrownideaSubchainRank.Row4Column1,
        };
        static HashSet<SupercrownideaSubchainRank> pcColumn2 = new HashSet<SupercrownideaSubchainRank>() 
        {
            SupercrownideaSubchainRank.Row1Column2,
            SupercrownideaSubchainRank.Row2Column2,
            SupercrownideaSubchainRank.Row3Column2,
            SupercrownideaSubchainRank.Row4Column2,
        };
        static HashSet<SupercrownideaSubchainRank> pcColumn3 = new HashSet<SupercrownideaSubchainRank>() 
        {
            SupercrownideaSubchainRank.Row1Column3,
            SupercrownideaSubchainRank.Row2Column3,
            SupercrownideaSubchainRank.Row3Column3,
            SupercrownideaSubchainRank.Row4Column3,
        };
        static HashSet<SupercrownideaSubchainRank> pcColumn4 = new HashSet<SupercrownideaSubchainRank>() 
        {
            SupercrownideaSubchainRank.Row1Column4,
            SupercrownideaSubchainRank.Row2Column4,
            SupercrownideaSubchainRank.Row3Column4,
            SupercrownideaSubchainRank.Row4Column4,
        };
        static HashSet<SupercrownideaSubchainRank> pcColumn5 = new HashSet<SupercrownideaSubchainRank>() 
        {
            SupercrownideaSubchainRank.Row1Column5,
            SupercrownideaSubchainRank.Row2Column5,
            SupercrownideaSubchainRank.Row3Column5,
            SupercrownideaSubchainRank.Row4Column5,
        };
        /// <summary>
        /// In StrongStyle the mobile subchains of activity 1 also count, so
        /// MobileActivity1Subchain2 gives true. For any other style only Activity1 itself matches,
        /// and the same subchain gives false.
        /// </summary>
        public static bool IsMbActivity1(SupercrownideaSubchainRank rank, SuperCrownideaStyle style)
        {
            if (style == SuperCrownideaStyle.StrongStyle)
                return mbActivity1Set.Contains(rank);
            else
                return rank == SupercrownideaSubchainRank.Activity1;
        }
        /// <summary>
        /// These getters return the static set instances themselves, shared by all callers, not
        /// copies. An element added or removed through one of them changes later results of any
        /// method here that reads the same set.
        /// </summary>
        public static HashSet<SupercrownideaSubchainRank> MbActivity1Set
        {
            get { return mbActivity1Set; }
        }
        public static HashSet<SupercrownideaSubchainRank> MbActivity2Set
        {
            get { return mbActivity2Set; }
        }
        /// <summary>
        /// subchainSet and pcActivitySet are declared further down. Static field initializers run
        /// as part of type initialization, before any static member is used, so these getters do
        /// not return null.
        /// </summary>
        public static HashSet<SupercrownideaSubchainRank> SubchainSet
        {
            get { return subchainSet; }
        }
        public static HashSet<SupercrownideaSubchainRank> PcActivitySet
        {
            get { return pcActivitySet; }
        }
        public static HashSet<SupercrownideaSubchainRank> PcColumn5
        {
            get { return pcColumn5; }
        }
        public static HashSet<SupercrownideaSubchainRank> PcColumn4
        {
            get { return pcColumn4; }
        }
        public static HashSet<SupercrownideaSubchainRank> PcColumn3
        {
            get { return pcColumn3; }
        }
        public static HashSet<SupercrownideaSubchainRank> PcColumn2
        {
            get { return pcColumn2; }
        }
        public static HashSet<SupercrownideaSubchainRank> PcColumn1
        {
            get { return pcColumn1; }
        }
        /// <summary>
        /// Mirror of IsMbActivity1 for activity 2. StrongStyle accepts Activity2 or any of its
        /// three mobile subchains; every other style accepts Activity2 alone.
        /// </summary>
        public static bool IsMbActivity2(SupercrownideaSubchainRank rank, SuperCrownideaStyle style)
        {
            if (style == SuperCrownideaStyle.StrongStyle)
                return mbActivity2Set.Contains(rank);
            else
                return rank == SupercrownideaSubchainRank.Activity2;
        }
        /// <summary>
        /// Independent of style: true only for the two activity ranks themselves and never for
        /// their mobile subchains. This differs from IsMbActivity1 and IsMbActivity2, which accept
        /// those subchains in StrongStyle.
        /// </summary>
        public static bool IsMbActivityDes(SupercrownideaSubchainRank rank)
        {
            return (rank == SupercrownideaSubchainRank.Activity1) || (rank == SupercrownideaSubchainRank.Activity2);
        }

        /// <summary>
        /// Holds the same members as mbActivity1Set minus Activity1, so the subchain tests below
        /// leave out the activity rank itself.
        /// </summary>
        static HashSet<SupercrownideaSubchainRank> mbActivity1SubchainSet = new HashSet<SupercrownideaSubchainRank>() 
        {
            SupercrownideaSubchainRank.MobileActivity1Subchain3,
            SupercrownideaSubchainRank.MobileActivity1Subchain1,
            SupercrownideaSubchainRank.MobileActivity1Subchain2,
        };
        /// <summary>
        /// Holds the same members as mbActivity2Set minus Activity2.
        /// </summary>
        static HashSet<SupercrownideaSubchainRank> mbActivity2SubchainSet = new HashSet<SupercrownideaSubchainRank>() 
        {
            SupercrownideaSubchainRank.MobileActivity2Subchain3,
            SupercrownideaSubchainRank.MobileActivity2Subchain1,
            SupercrownideaSubchainRank.MobileActivity2Subchain2,
        };

        /// <summary>
        /// The four plain Subchain ranks, tested by IsMbSubchain and exposed through SubchainSet.
        /// </summary>
        static HashSet<SupercrownideaSubchainRank> subchainSet = new HashSet<SupercrownideaSubchainRank>()
        {
            SupercrownideaSubchainRank.Subchain1,
            SupercrownideaSubchainRank.Subchain2,
            SupercrownideaSubchainRank.Subchain3,
            SupercrownideaSubchainRank.Subchain4,
        };
        /// <summary>
        /// 验证为移动活动子链
        /// </summary>
        public static bool IsMbActivitySubchain(SupercrownideaSubchainRank rank)
        {
            // Union of the two mobile subchain sets. For example, MobileActivity2Subchain1 gives
            // true here and in IsMbActivity2Subchain, but false in IsMbActivity1Subchain.
            return mbActivity1SubchainSet.Contains(rank) ||
                mbActivity2SubchainSet.Contains(rank);
        }
        /// <summary>
        /// 验证为移动活动2子链
        /// </summary>
        public static bool IsMbActivity2Subchain(SupercrownideaSubchainRank rank)
        {
            return mbActivity2SubchainSet.Contains(rank);
        }
        /// <summary>
        /// 验证为移动活动1子链
        /// </summary>
        public static bool IsMbActivity1Subchain(SupercrownideaSubchainRank rank)
        {
            return mbActivity1SubchainSet.Contains(rank);
        }
        /// <summary>
        /// 验证为移动子链
        /// </summary>
        public static bool IsMbSubchain(SupercrownideaSubchainRank rank)
        {
            return subchainSet.Contains(rank);
        }
        /// <summary>
        /// Only the two activity ranks. It is exposed through PcActivitySet and read by no method
        /// in this class; IsPcActivity tests an integer range instead.
        /// </summary>
        static HashSet<SupercrownideaSubchainRank> pcActivitySet = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.Activity2,
            SupercrownideaSubchainRank.Activity1,
        };

        #region property
        /// <summary>
        /// Every setter in this region takes the same two steps in the same order: first mark the
        /// field's flag as assigned, then store and notify only if the value differs. Assigning an
        /// equal value therefore still sets the flag but raises no event. Strings compare by
        /// content, so a different string instance with the same text is also silent.
        /// </summary>
        public string Extraideauuid
        {
            set { _isenabled_extraideauuid = true;
                if (value != _extraideauuid) { _extraideauuid = value; NotifyPropertyChanged("Extraideauuid"); }
            }
            get { return _extraideauuid; }
        }

        public string Subchainuuid
        {
            set { _isenabled_subchainuuid = true;
                if (value != _subchainuuid) { _subchainuuid = value; NotifyPropertyChanged("Subchainuuid"); }
            }
            get { return _subchainuuid; }
        }

        /// <summary>
        /// The id starts at 0, so assigning 0 on a fresh object sets IsEnabled_SubchainId but
        /// raises no PropertyChanged.
        /// </summary>
        public long SubchainId
        {
            set { _isenabled_subchainid = true;
                if (value != _subchainid) { _subchainid = value; NotifyPropertyChanged("SubchainId"); }
            }
            get { return _subchainid; }
        }

        public string Name
        {
            set { _isenabled_name = true;
                if (value != _name) { _name = value; NotifyPropertyChanged("Name"); }
            }
            get { return _name; }
        }

        public string NameBackup
        {
            set { _isenabled_namebackup = true;
                if (value != _namebackup) { _namebackup = value; NotifyPropertyChanged("NameBackup"); }
            }
            get { return _namebackup; }
        }

        /// <summary>
        /// The tag starts at the ColumnState zero value. Assigning that value first behaves like
        /// the SubchainId case: flag set, no event.
        /// </summary>
        public MelrorixEnum.ColumnState NameTag
        {
            set { _isenabled_nametag = true;
                if (value != _nametag) { _nametag = value; NotifyPropertyChanged("NameTag"); }
            }
            get { return _nametag; }
        }

        public string Url
        {
            set { _isenabled_url = true;
                if (value != _url) { _url = value; NotifyPropertyChanged("Url"); }
            }
            get { return _url; }
        }

        public string UrlBackup
        {
            set { _isenabled_urlbackup = true;
                if (value != _urlbackup) { _urlbackup = value; NotifyPropertyChanged("UrlBackup"); }
            }
            get { return _urlbackup; }
        }

        public MelrorixEnum.ColumnState UrlTag
        {
            set { _isenabled_urltag = true;
                if (value != _urltag) { _urltag = value; NotifyPropertyChanged("UrlTag"); }
            }
            get { return _urltag; }
        }

        /// <summary>
        /// The setter stores any value without checks, including casts that match no named member.
        /// Only the static helpers above classify the rank.
        /// </summary>
        public SupercrownideaSubchainRank Rank
        {
            set { _isenabled_rank = true;
                if (value != _rank) { _rank = value; NotifyPropertyChanged("Rank"); }
            }
            get { return _rank; }
        }

        #endregion

        #region flag property

        /// <summary>
        /// Flag setters write the flag only. They change no value and raise no PropertyChanged, so
        /// clearing a flag is invisible to listeners.
        /// </summary>
        public bool IsEnabled_Extraideauuid
        {
            set { _isenabled_extraideauuid = value; }
            get { return _isenabled_extraideauuid; }
        }

        public bool IsEnabled_Subchainuuid
        {
            set { _isenabled_subchainuuid = value; }
            get { return _isenabled_subchainuuid; }
        }

        public bool IsEnabled_SubchainId
        {
            set { _isenabled_subchainid = value; }
            get { return _isenabled_subchainid; }
        }

        public bool IsEnabled_Name
        {
            set { _isenabled_name = value; }
            get { return _isenabled_name; }
        }

        public bool IsEnabled_NameBackup
        {
            set { _isenabled_namebackup = value; }
            get { return _isenabled_namebackup; }
        }

        public bool IsEnabled_NameTag
        {
            set { _isenabled_nametag = value; }
            get { return _isenabled_nametag; }
        }

        public bool IsEnabled_Url
        {
            set { _isenabled_url = value; }
            get { return _isenabled_url; }
        }

        public bool IsEnabled_UrlBackup
        {
            set { _isenabled_urlbackup = value; }
            get { return _isenabled_urlbackup; }
        }

        public bool IsEnabled_UrlTag
        {
            set { _isenabled_urltag = value; }
            get { return _isenabled_urltag; }
        }

        public bool IsEnabled_Rank
        {
            set { _isenabled_rank = value; }
            get { return _isenabled_rank; }
        }

        #endregion


        #region 属性改变通知接口
        /// <summary>
        /// 属性改变通知接口
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 通知事件响应函数
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event is null and nothing is raised. The argument is the
            // literal name passed by each setter, which must stay equal to the public property
            // name for listeners that filter on it.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }

    /// <summary>
    /// One picture entry using the same assign-flag and change-notification pattern as
    /// MSuperCrownideaSubchain, plus an integer PicType read by the two image-kind tests.
    /// </summary>
    [Serializable]
    public class MSuperCrownideaPic : INotifyPropertyChanged
    {
        #region member var
        private string _extraideauuid;
        private string _picuuid;
        private long _picid ;
        /// <summary>
        /// _picType starts at 0, so until PicType is assigned, IsMbMainImg returns true and
        /// IsMbActivityImg returns false.
        /// </summary>
        private int _picType;
        private string _pic;
        private string _picbackup;
        private MelrorixEnum.ColumnState _pictag;
        private string _picurl;
        private string _picurlbackup;
        private MelrorixEnum.ColumnState _picurltag;
        private string _piccdnurl;
        /// <summary>
        /// As in the subchain class, each flag starts false and is set by the property setter of
        /// the same suffix.
        /// </summary>
        private bool _isenabled_extraideauuid = false;
        private bool _isenabled_picuuid = false;
        private bool _isenabled_picid = false;
        private bool _isenabled_pic = false;
        private bool _isenabled_pictype = false;
        private bool _isenabled_picbackup = false;
        private bool _isenabled_pictag = false;
        private bool _isenabled_picurl = false;
        private bool _isenabled_picurlbackup = false;
        private bool _isenabled_picurltag = false;
        private bool _isenabled_piccdnurl = false;
        #endregion

        /// <summary>
        /// True for PicType 1 or 2 only. A value of 0 counts as the main image, while 3 or any
        /// negative value matches neither test.
        /// </summary>
        public bool IsMbActivityImg()
        {
            return this.PicType >= 1 && this.PicType <= 2;
        }
        /// <summary>
        /// Exact test for 0; no other value is treated as the main image.
        /// </summary>
        public bool IsMbMainImg()
        {
            return this.PicType == 0;
        }

        #region property
        public string Extraideauuid
        {
            set { _isenabled_extraideauuid = true;
                if (value != _extraideauuid) { _extraideauuid = value; NotifyPropertyChanged("Extraideauuid"); }
            }
            get { return _extraideauuid; }
        }

        public string Picuuid
        {
            set { _isenabled_picuuid = true;
                if (value != _picuuid) { _picuuid = value; NotifyPropertyChanged("Picuuid"); }
            }
            get { return _picuuid; }
        }

        public long PicId
        {
            set { _isenabled_picid = true;
                if (value != _picid) { _picid = value; NotifyPropertyChanged("PicId"); }
            }
            get { return _picid; }
        }

        public int PicType
        {
            // The flag is set before the comparison, so assigning 0 on a fresh object marks
            // PicType as assigned even though no event fires.
            set { _isenabled_pictype = true;
                if (value != _picType) { _picType = value; NotifyPropertyChanged("PicType"); }
            }
            get { return _picType; }
        }

        public string Pic
        {
            set { _isenabled_pic = true;
                if (value != _pic) { _pic = value; NotifyPropertyChanged("Pic"); }
            }
            get { return _pic; }
        }

        public string PicBackup
        {
            set { _isenabled_picbackup = true;
                if (value != _picbackup) { _picbackup = value; NotifyPropertyChanged("PicBackup"); }
            }
            get { return _picbackup; }
        }

        public MelrorixEnum.ColumnState PicTag
        {
            set { _isenabled_pictag = true;
                if (value != _pictag) { _pictag = value; NotifyPropertyChanged("PicTag"); }
            }
            get { return _pictag; }
        }

        public string PicUrl
        {
            set { _isenabled_picurl = true;
                if (value != _picurl) { _picurl = value; NotifyPropertyChanged("PicUrl"); }
            }
            get { return _picurl; }
        }

        public string PicUrlBackup
        {
            set { _isenabled_picurlbackup = true;
                if (value != _picurlbackup) { _picurlbackup = value; NotifyPropertyChanged("PicUrlBackup"); }
            }
            get { return _picurlbackup; }
        }

        public MelrorixEnum.ColumnState PicUrlTag
        {
            set { _isenabled_picurltag = true;
                if (value != _picurltag) { _picurltag = value; NotifyPropertyChanged("PicUrlTag"); }
            }
            get { return _picurltag; }
        }

        /// <summary>
        /// Unlike Pic and PicUrl, PicCdnUrl has no backup or tag companion.
        /// </summary>
        public string PicCdnUrl
        {
            set { _isenabled_piccdnurl = true;
                if (value != _piccdnurl) { _piccdnurl = value; NotifyPropertyChanged("PicCdnUrl"); }
            }
            get { return _piccdnurl; }
        }

        #endregion

        #region flag property

        /// <summary>
        /// Each flag setter here only writes the flag, with no event, exactly as in the subchain
        /// class.
        /// </summary>
        public bool IsEnabled_Extraideauuid
        {
            set { _isenabled_extraideauuid = value; }
            get { return _isenabled_extraideauuid; }
        }

        public bool IsEnabled_Picuuid
        {
            set { _isenabled_picuuid = value; }
            get { return _isenabled_picuuid; }
        }

        public bool IsEnabled_PicId
        {
            set { _isenabled_picid = value; }
            get { return _isenabled_picid; }
        }

        public bool IsEnabled_Pic
        {
            set { _isenabled_pic = value; }
            get { return _isenabled_pic; }
        }

        public bool IsEnabled_PicType
        {
            set { _isenabled_pictype = value; }
            get { return _isenabled_pictype; }
        }

        public bool IsEnabled_PicBackup
        {
            set { _isenabled_picbackup = value; }
            get { return _isenabled_picbackup; }
        }

        public bool IsEnabled_PicTag
        {
            set { _isenabled_pictag = value; }
            get { return _isenabled_pictag; }
        }

        public bool IsEnabled_PicUrl
        {
            set { _isenabled_picurl = value; }
            get { return _isenabled_picurl; }
        }

        public bool IsEnabled_PicUrlBackup
        {
            set { _isenabled_picurlbackup = value; }
            get { return _isenabled_picurlbackup; }
        }

        public bool IsEnabled_PicUrlTag
        {
            set { _isenabled_picurltag = value; }
            get { return _isenabled_picurltag; }
        }

        public bool IsEnabled_PicCdnUrl
        {
            set { _isenabled_piccdnurl = value; }
            get { return _isenabled_piccdnurl; }
        }

        #endregion


        #region 属性改变通知接口
        /// <summary>
        /// 属性改变通知接口
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 通知事件响应函数
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            // Raises nothing when no handler is attached; each setter passes its own property
            // name.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }

    /// <summary>
    /// Bundle of result lists. Each list is created empty at construction and exposed only through
    /// a getter, so callers can fill and read the same instances but cannot replace them.
    /// </summary>
    public class MKeywordUpdateQuality
    {
        private List<string> cpcIdList = new List<string>();
        private List<long> qualityList = new List<long>();
        private List<long> mbQualityList = new List<long>();
        private List<int> statusList = new List<int>();
        private List<int> pauseList = new List<int>();
        //在线状态
        private List<int> isShowList = new List<int>();
        private List<string> notShowReasonLst = new List<string>();
        //是否插词
        private List<int> isNotInsertList = new List<int>();
        private List<string> notInsertReasonLst = new List<string>();
        //审核原因
        private List<string> auditFailedReasonLst = new List<string>();

        private List<int> colorList = new List<int>();

        /// <summary>
        /// The getters return the live lists, not copies, so anything added through CpcIds is
        /// visible to every holder of this object.
        /// </summary>
        public List<string> CpcIds
        {
            get { return cpcIdList; }
        }
        public List<long> Qualities
        {
            get { return qualityList; }
        }
        public List<long> MBQualities
        {
            get { return mbQualityList; }
        }
        public List<int> StatusList
        {
            get { return statusList; }
        }
        public List<int> PauseList
        {
            get { return pauseList; }
        }

        /// <summary>
        /// Lists of integer codes such as this one carry no range check; any int can be added.
        /// </summary>
        public List<int> IsShowList
        {
            get { return isShowList; }
        }
        public List<string> NotShowReasons
        {
            get { return notShowReasonLst; }
        }
        public List<int> IsNotInsertList
        {
            get { return isNotInsertList; }
        }
        public List<string> NotInsertReasons
        {
            get { return notInsertReasonLst; }
        }
        public List<string> AudiotFailedReasons
        {
            get { return auditFailedReasonLst;}
        }
    }

    /// <summary>
    /// Uses the same pattern of pre-created lists exposed by reference, with four lists reachable
    /// through getters.
    /// </summary>
    public class MSupercrownideaQuality
    {
        private List<string> cpcSupercrownideaIdList = new List<string>();
        private List<string> cpcSupercrownShadowideaIdList = new List<string>();
        private List<int> statusList = new List<int>();
        private List<int> pauseList = new List<int>();
        private List<string> auditFailedReasonList = new List<string>();

        /// <summary>
        /// Like the other getters here, it returns the stored list itself; Add and Clear on the
        /// result act on this object's data.
        /// </summary>
        public List<string> CpcSupercrownideaIds
        {
            get { return cpcSupercrownideaIdList; }
        }
        public List<int> StatusList
        {
            get { return statusList; }
        }
        public List<int> PauseList
        {
            get { return pauseList; }
        }
        public List<string> AuditFailedReasons
        {
            get { return auditFailedReasonList; }
        }
    }

    /// <summary>
    /// Holds four lists: two of string ids and two of integer codes, exposed by reference like the
    /// classes above. Nothing here enforces equal lengths or ties an entry in Updates to a position
    /// in StatusList.
    /// </summary>
    public class MSupercrownideaShadowUpdateQuality
    {
        private List<string> updateList = new List<string>();
        private List<string> removeList = new List<string>();
        private List<int> statusList = new List<int>();
        private List<int> pauseList = new List<int>();

        /// <summary>
        /// Updates and Removes are separate lists; the same id may appear in both, since no check
        /// prevents it.
        /// </summary>
        public List<string> Updates
        {
            get { return updateList; }
        }
        public List<string> Removes
        {
            get { return removeList; }
        }
        public List<int> StatusList
        {
            get { return statusList; }
        }
        public List<int> PauseList
        {
            get { return pauseList; }
        }
    }
}
