/*
 * Holds one idea record as a bindable object, where almost every field has a public property and a
 * boolean flag saying whether that property has been assigned. Each notifying setter first marks
 * its flag and then, only when the new value differs from the stored one, stores it and calls
 * NotifyPropertyChanged with the property name, which raises PropertyChanged for any subscribers.
 * The flags are never cleared by the value setters, so a caller can read them through the
 * IsEnabled_* properties to learn which fields were set since they were last reset. Several fields
 * come in groups of a current value, a Backup value and a ColumnState Tag, each with its own
 * property and flag; nothing in this class copies values between the members of a group.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Every property change goes through the private NotifyPropertyChanged helper at the end of
    /// the class, so the strings passed there must match the property names for bound listeners to
    /// react.
    /// </summary>
    public class MIdea : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields follow a fixed pairing: each data field has a boolean flag with a
        /// matching name, and the data property's setter is the one place in this class that raises
        /// that flag to true.
        /// </summary>
        private string _auditFailedReason;
        private long _cpcplanid;
        private DateTime _createtime;
        private string _description1;
        private string _description1backup;
        /// <summary>
        /// ColumnState values are stored per column, one for each editable field group
        /// (description, URLs, pause, preference, title, color), and compared with != like any
        /// enum, so only a change of underlying value raises an event.
        /// </summary>
        private MelrorixEnum.ColumnState _description1tag;
        private string _description2;
        private string _description2backup;
        private MelrorixEnum.ColumnState _description2tag;
        private long _groupid;
        private string _groupuuid;
        private long _ideaid;
        private string _ideauuid;
        /// <summary>
        /// Flags use two prefixes, _isenable_ and _isenabled_; the public IsEnabled_* names are
        /// uniform, so when adding a field check which spelling the matching setter and toggle
        /// property actually use.
        /// </summary>
        private bool _isenable_auditfailedreason;
        private bool _isenable_color;
        /// <summary>
        /// This flag is written by the ColorBackup setter and exposed as IsEnabled_ColorBackup,
        /// despite the different spelling of its own name.
        /// </summary>
        private bool _isenable_colorBuckup;
        private bool _isenable_colorTag;
        private bool _isenable_preference;
        private bool _isenable_preferencebackup;
        private bool _isenable_preferencetag;
        /// <summary>
        /// Written by the Quality setter and exposed as IsEnabled_IdeaQuality, the one case where
        /// the toggle's name does not follow the data property's name.
        /// </summary>
        private bool _isenable_quality;
        private bool _isenable_shadowFailedReason;
        private bool _isenable_shadowstatus;
        private bool _isenabled_clickValue;
        private bool _isenabled_cpcplanid;
        private bool _isenabled_createtime;
        private bool _isenabled_description1;
        private bool _isenabled_description1backup;
        private bool _isenabled_description1tag;
        private bool _isenabled_description2;
        private bool _isenabled_description2backup;
        private bool _isenabled_description2tag;
        private bool _isenabled_groupid;
        private bool _isenabled_groupuuid;
        private bool _isenabled_ideaid;
        private bool _isenabled_ideauuid;
        private bool _isenabled_isnew;
        private bool _isenabled_localstate;
        private bool _isenabled_mobileshowurl;
        private bool _isenabled_mobileshowurlbackup;
        private bool _isenabled_mobileshowurltag;
        private bool _isenabled_mobilevisiturl;
        private bool _isenabled_mobilevisiturlbackup;
        private bool _isenabled_mobilevisiturltag;
        private bool _isenabled_pause;
        private bool _isenabled_pausebackup;
        private bool _isenabled_pausetag;
        private bool _isenabled_planuuid;
        private bool _isenabled_rclick;
        private bool _isenabled_rcost;
        private bool _isenabled_rcpc;
        private bool _isenabled_rctr;
        private bool _isenabled_repeattag;
        private bool _isenabled_rimpression;
        private bool _isenabled_shadowFailedReason;
        private bool _isenabled_showurl;
        private bool _isenabled_showurlbackup;
        private bool _isenabled_showurltag;
        private bool _isenabled_status;
        private bool _isenabled_tag;
        private bool _isenabled_tagbackup;
        private bool _isenabled_title;
        private bool _isenabled_titlebackup;
        private bool _isenabled_titletag;
        private bool _isenabled_updatetime;
        private bool _isenabled_visiturl;
        private bool _isenabled_visiturlbackup;
        private bool _isenabled_visiturltag;
        private bool _isenabled_ismerged;
        /// <summary>
        /// Stored as a short, so IsNew accepts values from -32768 to 32767 rather than a plain
        /// true/false.
        /// </summary>
        private short _isnew;
        private MelrorixEnum.ErrorCode _localstate;
        private string _mobileshowurl;
        private string _mobileshowurlbackup;
        private MelrorixEnum.ColumnState _mobileshowurltag;
        private string _mobilevisiturl;
        private string _mobilevisiturlbackup;
        private MelrorixEnum.ColumnState _mobilevisiturltag;
        private bool _pause;
        private bool _pausebackup;
        private MelrorixEnum.ColumnState _pausetag;
        private string _planuuid;
        private MelrorixEnum.IdeaPreferenceType _preference;
        private MelrorixEnum.IdeaPreferenceType _preferencebackup;
        private MelrorixEnum.ColumnState _preferencetag;
        /// <summary>
        /// The R-prefixed statistics mix types: click and impression counts are long while cost,
        /// CPC and CTR are double, which affects how their equality checks behave in the setters.
        /// </summary>
        private long _quality;
        private long _rclick;
        private double _rcost;
        private double _rcpc;
        private double _rctr;
        private int _repeattag;
        private long _rimpression;
        private string _shadowFailedReason;
        private MelrorixEnum.StatusAll _shadowStatus;
        private string _showurl;
        private string _showurlbackup;
        private MelrorixEnum.ColumnState _showurltag;
        private MelrorixEnum.StatusAll _status;
        private MelrorixEnum.OnlineType _tag;
        private MelrorixEnum.OnlineType _tagbackup;
        private string _title;
        private string _titlebackup;
        private MelrorixEnum.ColumnState _titletag;
        private DateTime _updatetime;
        private string _visiturl;
        private string _visiturlbackup;
        private MelrorixEnum.ColumnState _visiturltag;
        /// <summary>
        /// Fields from here on lack the leading underscore but are handled the same way as the
        /// others, except shadowLocalStatus, which has no flag and no change event.
        /// </summary>
        private int clickValue;
        private int color;
        private int colorBackup;
        private MelrorixEnum.ColumnState colorTag;
        private bool _ismerged;
        /// <summary>
        /// Unlike every other data field, this one is read and written through ShadowLocalStatus
        /// with no IsEnabled flag and no PropertyChanged call.
        /// </summary>
        private int shadowLocalStatus;

        public string AuditFailedReason
        {
            get { return this._auditFailedReason; }
            // The setter pattern used by every notifying property starts here: flag first, then
            // compare, then store and notify.
            set
            {
                // The flag is raised before the comparison, so assigning the current value still
                // marks the field as set; for example, on a fresh object assigning null leaves the
                // value null, fires no event, yet IsEnabled_AuditFailedReason becomes true.
                _isenable_auditfailedreason = true;
                // String != compares contents ordinally, so replacing null with an empty string
                // counts as a change and raises the event, while assigning an equal string built
                // elsewhere does not.
                if (value != this._auditFailedReason)
                {
                    this._auditFailedReason = value;
                    this.NotifyPropertyChanged("AuditFailedReason");
                }
            }
        }

        public int ClickValue
        {
            get { return clickValue; }
            set
            {
                _isenabled_clickValue = true;
                // Integer comparison; on a new object clickValue is 0, so setting ClickValue to 0
                // only sets the flag and sends no notification.
                if (value != clickValue)
                {
                    clickValue = value;
                    NotifyPropertyChanged("ClickValue");
                }
            }
        }
        public int Color
        {
            get { return color; }
            set
            {
                _isenable_color = true;
                if (value != color)
                {
                    color = value;
                    NotifyPropertyChanged("Color");
                }
            }
        }
        public int ColorBackup
        {
            get { return colorBackup; }
            set
            {
                // Note the flag written here is the one named with Buckup, which
                // IsEnabled_ColorBackup reads back.
                _isenable_colorBuckup = true;
                if (value != colorBackup)
                {
                    colorBackup = value;
                    NotifyPropertyChanged("ColorBackup");
                }
            }
        }
        public MelrorixEnum.ColumnState ColorTag
        {
            get { return colorTag; }
            set
            {
                _isenable_colorTag = true;
                if (value != colorTag)
                {
                    colorTag = value;
                    NotifyPropertyChanged("ColorTag");
                }
            }
        }
        public long CpcPlanId
        {
            get { return this._cpcplanid; }
            set
            {
                _isenabled_cpcplanid = true;
                // A fresh object holds 0 here, so CpcPlanId = 0 marks the flag without an event,
                // while any other value such as 42 both stores it and notifies.
                if (value != this._cpcplanid)
                {
                    this._cpcplanid = value;
                    this.NotifyPropertyChanged("CpcPlanId");
                }
            }
        }
        public DateTime CreateTime
        {
            get { return this._createtime; }
            set
            {
                _isenabled_createtime = true;
                // DateTime != compares ticks only and ignores Kind, so the same instant expressed
                // with a different Kind but equal ticks is treated as unchanged; the field starts
                // at DateTime.MinValue.
                if (value != this._createtime)
                {
                    this._createtime = value;
                    this.NotifyPropertyChanged("CreateTime");
                }
            }
        }
        public string Description1
        {
            get { return this._description1; }
            set
            {
                _isenabled_description1 = true;
                // Setting Description1 to "" when it holds null stores the empty string and
                // notifies; setting "" again then only re-sets the flag.
                if (value != this._description1)
                {
                    this._description1 = value;
                    this.NotifyPropertyChanged("Description1");
                }
            }
        }
        public string Description1Backup
        {
            get { return this._description1backup; }
            set
            {
                _isenabled_description1backup = true;
                if (value != this._description1backup)
                {
                    this._description1backup = value;
                    this.NotifyPropertyChanged("Description1Backup");
                }
            }
        }
        public MelrorixEnum.ColumnState Description1Tag
        {
            get { return this._description1tag; }
            set
            {
                _isenabled_description1tag = true;
                if (value != this._description1tag)
                {
                    this._description1tag = value;
                    this.NotifyPropertyChanged("Description1Tag");
                }
            }
        }
        public string Description2
        {
            get { return this._description2; }
            set
            {
                _isenabled_description2 = true;
                if (value != this._description2)
                {
                    this._description2 = value;
                    this.NotifyPropertyChanged("Description2");
                }
            }
        }
        public string Description2Backup
        {
            get { return this._description2backup; }
            set
            {
                _isenabled_description2backup = true;
                if (value != this._description2backup)
                {
                    this._description2backup = value;
                    this.NotifyPropertyChanged("Description2Backup");
                }
            }
        }
        public MelrorixEnum.ColumnState Description2Tag
        {
            get { return this._description2tag; }
            set
            {
                _isenabled_description2tag = true;
                if (value != this._description2tag)
                {
                    this._description2tag = value;
                    this.NotifyPropertyChanged("Description2Tag");
                }
            }
        }
        public long GroupID
        {
            get { return this._groupid; }
            set
            {
                _isenabled_groupid = true;
                // GroupID and IdeaID are longs that start at 0, so a record whose ids were never
                // assigned is told apart from one assigned 0 only by the IsEnabled flag.
                if (value != this._groupid)
                {
                    this._groupid = value;
                    this.NotifyPropertyChanged("GroupID");
                }
            }
        }
        public string Groupuuid
        {
            get { return this._groupuuid; }
            set
            {
                _isenabled_groupuuid = true;
                if (value != this._groupuuid)
                {
                    this._groupuuid = value;
                    this.NotifyPropertyChanged("Groupuuid");
                }
            }
        }
        public long IdeaID
        {
            get { return this._ideaid; }
            set
            {
                _isenabled_ideaid = true;
                if (value != this._ideaid)
                {
                    this._ideaid = value;
                    this.NotifyPropertyChanged("IdeaID");
                }
            }
        }
        public string Ideauuid
        {
            get { return this._ideauuid; }
            set
            {
                _isenabled_ideauuid = true;
                if (value != this._ideauuid)
                {
                    this._ideauuid = value;
                    this.NotifyPropertyChanged("Ideauuid");
                }
            }
        }
        /// <summary>
        /// The IsEnabled_* properties are plain accessors over the flags: they raise no
        /// PropertyChanged event, and setting one to false is the only way to clear a flag, after
        /// which the next assignment to the data property sets it again.
        /// </summary>
        public bool IsEnabled_AuditFailedReason
        {
            get { return _isenable_auditfailedreason; }
            set { _isenable_auditfailedreason = value; }
        }

        public bool IsEnabled_ClickValue
        {
            get { return _isenabled_clickValue; }
            set { _isenabled_clickValue = value; }
        }

        public bool IsEnabled_Color
        {
            get { return _isenable_color; }
            set { _isenable_color = value; }
        }

        public bool IsEnabled_ColorBackup
        {
            get { return _isenable_colorBuckup; }
            set { _isenable_colorBuckup = value; }
        }

        public bool IsEnabled_ColorTag
        {
            get { return _isenable_colorTag; }
            set { _isenable_colorTag = value; }
        }

        public bool IsEnabled_CpcPlanId
        {
            get { return _isenabled_cpcplanid; }
            set { _isenabled_cpcplanid = value; }
        }

        public bool IsEnabled_CreateTime
        {
            get { return _isenabled_createtime; }
            set { _isenabled_createtime = value; }
        }

        public bool IsEnabled_Description1
        {
            get { return _isenabled_description1; }
            set { _isenabled_description1 = value; }
        }

        public bool IsEnabled_Description1Backup
        {
            get { return _isenabled_description1backup; }
            set { _isenabled_description1backup = value; }
        }

        public bool IsEnabled_Description1Tag
        {
            get { return _isenabled_description1tag; }
            set { _isenabled_description1tag = value; }
        }

        public bool IsEnabled_Description2
        {
            get { return _isenabled_description2; }
            set { _isenabled_description2 = value; }
        }

        public bool IsEnabled_Description2Backup
        {
            get { return _isenabled_description2backup; }
            set { _isenabled_description2backup = value; }
        }

        public bool IsEnabled_Description2Tag
        {
            get { return _isenabled_description2tag; }
            set { _isenabled_description2tag = value; }
        }

        public bool IsEnabled_GroupID
        {
            get { return _isenabled_groupid; }
            set { _isenabled_groupid = value; }
        }

        public bool IsEnabled_Groupuuid
        {
            get { return _isenabled_groupuuid; }
            set { _isenabled_groupuuid = value; }
        }

        public bool IsEnabled_IdeaID
        {
            get { return _isenabled_ideaid; }
            set { _isenabled_ideaid = value; }
        }

        /// <summary>
        /// Reads the flag that the Quality setter raises, so check this property, not a
        /// Quality-named one, to see whether Quality was assigned.
        /// </summary>
        public bool IsEnabled_IdeaQuality
        {
            get { return _isenable_quality; }
            set { _isenable_quality = value; }
        }

        public bool IsEnabled_Ideauuid
        {
            get { return _isenabled_ideauuid; }
            set { _isenabled_ideauuid = value; }
        }

        public bool IsEnabled_IsNew
        {
            get { return _isenabled_isnew; }
            set { _isenabled_isnew = value; }
        }

        public bool IsEnabled_LocalState
        {
            get { return _isenabled_localstate; }
            set { _isenabled_localstate = value; }
        }

        public bool IsEnabled_MobileShowUrl
        {
            get { return _isenabled_mobileshowurl; }
            set { _isenabled_mobileshowurl = value; }
        }

        public bool IsEnabled_MobileShowUrlBackup
        {
            get { return _isenabled_mobileshowurlbackup; }
            set { _isenabled_mobileshowurlbackup = value; }
        }

        public bool IsEnabled_MobileShowUrlTag
        {
            get { return _isenabled_mobileshowurltag; }
            set { _isenabled_mobileshowurltag = value; }
        }

        public bool IsEnabled_MobileVisitUrl
        {
            get { return _isenabled_mobilevisiturl; }
            set { _isenabled_mobilevisiturl = value; }
        }

        public bool IsEnabled_MobileVisitUrlBackup
        {
            get { return _isenabled_mobilevisiturlbackup; }
            set { _isenabled_mobilevisiturlbackup = value; }
        }

        public bool IsEnabled_MobileVisitUrlTag
        {
            get { return _isenabled_mobilevisiturltag; }
            set { _isenabled_mobilevisiturltag = value; }
        }

        public bool IsEnabled_Pause
        {
            get { return _isenabled_pause; }
            set { _isenabled_pause = value; }
        }

        public bool IsEnabled_PauseBackup
        {
            get { return _isenabled_pausebackup; }
            set { _isenabled_pausebackup = value; }
        }

        public bool IsEnabled_PauseTag
        {
            get { return _isenabled_pausetag; }
            set { _isenabled_pausetag = value; }
        }

        public bool IsEnabled_Planuuid
        {
            get { return _isenabled_planuuid; }
            set { _isenabled_planuuid = value; }
        }

        public bool IsEnabled_Preference
        {
            get { return _isenable_preference; }
            set { _isenable_preference = value; }
        }

        public bool IsEnabled_PreferenceBackup
        {
            get { return _isenable_preferencebackup; }
            set { _isenable_preferencebackup = value; }
        }

        public bool IsEnabled_PreferenceTag
        {
            get { return _isenable_preferencetag; }
            set { _isenable_preferencetag = value; }
        }

        public bool IsEnabled_RClick
        {
            get { return _isenabled_rclick; }
            set { _isenabled_rclick = value; }
        }

        public bool IsEnabled_RCost
        {
            get { return _isenabled_rcost; }
            set { _isenabled_rcost = value; }
        }

        public bool IsEnabled_RCpc
        {
            get { return _isenabled_rcpc; }
            set { _isenabled_rcpc = value; }
        }

        public bool IsEnabled_RCtr
        {
            get { return _isenabled_rctr; }
            set { _isenabled_rctr = value; }
        }

        public bool IsEnabled_RepeatTag
        {
            get { return _isenabled_repeattag; }
            set { _isenabled_repeattag = value; }
        }

        public bool IsEnabled_RImpression
        {
            get { return _isenabled_rimpression; }
            set { _isenabled_rimpression = value; }
        }

        /// <summary>
        /// Reflects assignments made through the ShadowStatus setter; writing false here does not
        /// change ShadowStatus itself.
        /// </summary>
        public bool IsEnabled_ShadowStatus
        {
            get { return _isenable_shadowstatus; }
            set { _isenable_shadowstatus = value; }
        }

        public bool IsEnabled_ShowUrl
        {
            get { return _isenabled_showurl; }
            set { _isenabled_showurl = value; }
        }

        public bool IsEnabled_ShowUrlBackup
        {
            get { return _isenabled_showurlbackup; }
            set { _isenabled_showurlbackup = value; }
        }

        public bool IsEnabled_ShowUrlTag
        {
            get { return _isenabled_showurltag; }
            set { _isenabled_showurltag = value; }
        }

        public bool IsEnabled_Status
        {
            get { return _isenabled_status; }
            set { _isenabled_status = value; }
        }

        public bool IsEnabled_Tag
        {
            get { return _isenabled_tag; }
            set { _isenabled_tag = value; }
        }

        public bool IsEnabled_TagBackup
        {
            get { return _isenabled_tagbackup; }
            set { _isenabled_tagbackup = value; }
        }

        public bool IsEnabled_Title
        {
            get { return _isenabled_title; }
            set { _isenabled_title = value; }
        }

        public bool IsEnabled_TitleBackup
        {
            get { return _isenabled_titlebackup; }
            set { _isenabled_titlebackup = value; }
        }

        public bool IsEnabled_TitleTag
        {
            get { return _isenabled_titletag; }
            set { _isenabled_titletag = value; }
        }

        public bool IsEnabled_UpdateTime
        {
            get { return _isenabled_updatetime; }
            set { _isenabled_updatetime = value; }
        }

        public bool IsEnabled_VisitUrl
        {
            get { return _isenabled_visiturl; }
            set { _isenabled_visiturl = value; }
        }

        public bool IsEnabled_VisitUrlBackup
        {
            get { return _isenabled_visiturlbackup; }
            set { _isenabled_visiturlbackup = value; }
        }

        public bool IsEnabled_VisitUrlTag
        {
            get { return _isenabled_visiturltag; }
            set { _isenabled_visiturltag = value; }
        }

        /// <summary>
        /// Paired with IsMerged below; like the other toggles it only reports or resets whether
        /// IsMerged was assigned.
        /// </summary>
        public bool IsEnabled_IsMerged
        {
            get { return _isenabled_ismerged; }
            set { _isenabled_ismerged = value; }
        }
        
        public short IsNew
        {
            get { return this._isnew; }
            set
            {
                // Marks IsNew as assigned even when the short value is unchanged, matching every
                // other notifying setter.
                _isenabled_isnew = true;
                if (value != this._isnew)
                {
                    this._isnew = value;
                    this.NotifyPropertyChanged("IsNew");
                }
            }
        }
        /// <summary>
        /// Holds a MelrorixEnum.ErrorCode value, compared and notified like the other enum fields.
        /// </summary>
        public MelrorixEnum.ErrorCode LocalState
        {
            get { return this._localstate; }
            set
            {
                // Set before the comparison, so re-assigning the current error code still flags
                // LocalState as set without sending an event.
                _isenabled_localstate = true;
                if (value != this._localstate)
                {
                    this._localstate = value;
                    this.NotifyPropertyChanged("LocalState");
                }
            }
        }
        public string MobileShowUrl
        {
            get { return this._mobileshowurl; }
            set
            {
                _isenabled_mobileshowurl = true;
                // The mobile and desktop URL fields are independent: setting ShowUrl does not
                // touch MobileShowUrl, and each group keeps its own Backup and Tag.
                if (value != this._mobileshowurl)
                {
                    this._mobileshowurl = value;
                    this.NotifyPropertyChanged("MobileShowUrl");
                }
            }
        }
        public string MobileShowUrlBackup
        {
            get { return this._mobileshowurlbackup; }
            set
            {
                _isenabled_mobileshowurlbackup = true;
                if (value != this._mobileshowurlbackup)
                {
                    this._mobileshowurlbackup = value;
                    this.NotifyPropertyChanged("MobileShowUrlBackup");
                }
            }
        }
        public MelrorixEnum.ColumnState MobileShowUrlTag
        {
            get { return this._mobileshowurltag; }
            set
            {
                _isenabled_mobileshowurltag = true;
                if (value != this._mobileshowurltag)
                {
                    this._mobileshowurltag = value;
                    this.NotifyPropertyChanged("MobileShowUrlTag");
                }
            }
        }
        public string MobileVisitUrl
        {
            get { return this._mobilevisiturl; }
            set
            {
                _isenabled_mobilevisiturl = true;
                if (value != this._mobilevisiturl)
                {
                    this._mobilevisiturl = value;
                    this.NotifyPropertyChanged("MobileVisitUrl");
                }
            }
        }
        public string MobileVisitUrlBackup
        {
            get { return this._mobilevisiturlbackup; }
            set
            {
                _isenabled_mobilevisiturlbackup = true;
                if (value != this._mobilevisiturlbackup)
                {
                    this._mobilevisiturlbackup = value;
                    this.NotifyPropertyChanged("MobileVisitUrlBackup");
                }
            }
        }
        public MelrorixEnum.ColumnState MobileVisitUrlTag
        {
            get { return this._mobilevisiturltag; }
            set
            {
                _isenabled_mobilevisiturltag = true;
                if (value != this._mobilevisiturltag)
                {
                    this._mobilevisiturltag = value;
                    this.NotifyPropertyChanged("MobileVisitUrlTag");
                }
            }
        }
        public bool Pause
        {
            get { return this._pause; }
            set
            {
                _isenabled_pause = true;
                // Bool comparison, so only a real flip between true and false notifies; on a new
                // object Pause is false and Pause = false sends nothing.
                if (value != this._pause)
                {
                    this._pause = value;
                    this.NotifyPropertyChanged("Pause");
                }
            }
        }
        public bool PauseBackup
        {
            get { return this._pausebackup; }
            set
            {
                _isenabled_pausebackup = true;
                if (value != this._pausebackup)
                {
                    this._pausebackup = value;
                    this.NotifyPropertyChanged("PauseBackup");
                }
            }
        }
        public MelrorixEnum.ColumnState PauseTag
        {
            get { return this._pausetag; }
            set
            {
                _isenabled_pausetag = true;
                if (value != this._pausetag)
                {
                    this._pausetag = value;
                    this.NotifyPropertyChanged("PauseTag");
                }
            }
        }
        public string Planuuid
        {
            get { return this._planuuid; }
            set
            {
                _isenabled_planuuid = true;
                if (value != this._planuuid)
                {
                    this._planuuid = value;
                    this.NotifyPropertyChanged("Planuuid");
                }
            }
        }
        /// <summary>
        /// Preference, PreferenceBackup and PreferenceTag raise flags named with the _isenable_
        /// spelling, read back by the IsEnabled_Preference* properties.
        /// </summary>
        public MelrorixEnum.IdeaPreferenceType Preference
        {
            get { return this._preference; }
            set
            {
                _isenable_preference = true;
                if (value != this._preference)
                {
                    this._preference = value;
                    this.NotifyPropertyChanged("Preference");
                }
            }
        }
        public MelrorixEnum.IdeaPreferenceType PreferenceBackup
        {
            get { return this._preferencebackup; }
            set
            {
                _isenable_preferencebackup = true;
                if (value != this._preferencebackup)
                {
                    this._preferencebackup = value;
                    this.NotifyPropertyChanged("PreferenceBackup");
                }
            }
        }
        public MelrorixEnum.ColumnState PreferenceTag
        {
            get { return this._preferencetag; }
            set
            {
                _isenable_preferencetag = true;
                if (value != this._preferencetag)
                {
                    this._preferencetag = value;
                    this.NotifyPropertyChanged("PreferenceTag");
                }
            }
        }
        public long Quality
        {
            get { return this._quality; }
            set
            {
                // Raises the flag behind IsEnabled_IdeaQuality; the notification name stays
                // "Quality".
                _isenable_quality = true;
                if (value != this._quality)
                {
                    this._quality = value;
                    this.NotifyPropertyChanged("Quality");
                }
            }
        }
        public long RClick
        {
            get { return this._rclick; }
            set
            {
                _isenabled_rclick = true;
                if (value != this._rclick)
                {
                    this._rclick = value;
                    this.NotifyPropertyChanged("RClick");
                }
            }
        }
        public double RCost
        {
            get { return this._rcost; }
            set
            {
                _isenabled_rcost = true;
                // Double comparison uses IEEE rules, so assigning NaN always counts as a change
                // (NaN != NaN is true) and raises an event every time, while 0.0 and -0.0 count as
                // equal.
                if (value != this._rcost)
                {
                    this._rcost = value;
                    this.NotifyPropertyChanged("RCost");
                }
            }
        }
        public double RCpc
        {
            get { return this._rcpc; }
            set
            {
                _isenabled_rcpc = true;
                if (value != this._rcpc)
                {
                    this._rcpc = value;
                    this.NotifyPropertyChanged("RCpc");
                }
            }
        }
        public double RCtr
        {
            get { return this._rctr; }
            set
            {
                // Same double semantics as RCost: assigning 0.05 twice notifies once, but NaN
                // twice notifies twice.
                _isenabled_rctr = true;
                if (value != this._rctr)
                {
                    this._rctr = value;
                    this.NotifyPropertyChanged("RCtr");
                }
            }
        }
        public int RepeatTag
        {
            get { return this._repeattag; }
            set
            {
                _isenabled_repeattag = true;
                if (value != this._repeattag)
                {
                    this._repeattag = value;
                    this.NotifyPropertyChanged("RepeatTag");
                }
            }
        }
        public long RImpression
        {
            get { return this._rimpression; }
            set
            {
                _isenabled_rimpression = true;
                if (value != this._rimpression)
                {
                    this._rimpression = value;
                    this.NotifyPropertyChanged("RImpression");
                }
            }
        }
        public string ShadowFailedReason
        {
            get { return this._shadowFailedReason; }
            set
            {
                // Works like AuditFailedReason: the flag is raised on every assignment and the
                // event fires only for a different string.
                _isenabled_shadowFailedReason = true;
                if (value != this._shadowFailedReason)
                {
                    this._shadowFailedReason = value;
                    this.NotifyPropertyChanged("ShadowFailedReason");
                }
            }
        }
        /// <summary>
        /// A plain pass-through: assigning it never notifies bound listeners and leaves no record
        /// that it was set.
        /// </summary>
        public int ShadowLocalStatus
        {
            get { return shadowLocalStatus; }
            set { shadowLocalStatus = value; }
        }
        public MelrorixEnum.StatusAll ShadowStatus
        {
            get { return this._shadowStatus; }
            set
            {
                // ShadowStatus and Status share the StatusAll enum but have separate fields, flags
                // and event names, so changing one never updates the other.
                _isenable_shadowstatus = true;
                if (value != this._shadowStatus)
                {
                    this._shadowStatus = value;
                    this.NotifyPropertyChanged("ShadowStatus");
                }
            }
        }
        public string ShowUrl
        {
            get { return this._showurl; }
            set
            {
                _isenabled_showurl = true;
                if (value != this._showurl)
                {
                    this._showurl = value;
                    this.NotifyPropertyChanged("ShowUrl");
                }
            }
        }
        public string ShowUrlBackup
        {
            get { return this._showurlbackup; }
            set
            {
                _isenabled_showurlbackup = true;
                if (value != this._showurlbackup)
                {
                    this._showurlbackup = value;
                    this.NotifyPropertyChanged("ShowUrlBackup");
                }
            }
        }
        public MelrorixEnum.ColumnState ShowUrlTag
        {
            get { return this._showurltag; }
            set
            {
                _isenabled_showurltag = true;
                if (value != this._showurltag)
                {
                    this._showurltag = value;
                    this.NotifyPropertyChanged("ShowUrlTag");
                }
            }
        }
        public MelrorixEnum.StatusAll Status
        {
            get { return this._status; }
            set
            {
                _isenabled_status = true;
                if (value != this._status)
                {
                    this._status = value;
                    this.NotifyPropertyChanged("Status");
                }
            }
        }
        public MelrorixEnum.OnlineType Tag
        {
            get { return this._tag; }
            set
            {
                // Tag and TagBackup hold OnlineType values rather than ColumnState, so this group
                // has no separate Tag-state member of its own.
                _isenabled_tag = true;
                if (value != this._tag)
                {
                    this._tag = value;
                    this.NotifyPropertyChanged("Tag");
                }
            }
        }
        public MelrorixEnum.OnlineType TagBackup
        {
            get { return this._tagbackup; }
            set
            {
                _isenabled_tagbackup = true;
                if (value != this._tagbackup)
                {
                    this._tagbackup = value;
                    this.NotifyPropertyChanged("TagBackup");
                }
            }
        }
        public string Title
        {
            get { return this._title; }
            set
            {
                _isenabled_title = true;
                // Title, TitleBackup and TitleTag each raise their own flag; setting Title leaves
                // TitleBackup and its flag untouched.
                if (value != this._title)
                {
                    this._title = value;
                    this.NotifyPropertyChanged("Title");
                }
            }
        }
        public string TitleBackup
        {
            get { return this._titlebackup; }
            set
            {
                _isenabled_titlebackup = true;
                if (value != this._titlebackup)
                {
                    this._titlebackup = value;
                    this.NotifyPropertyChanged("TitleBackup");
                }
            }
        }
        public MelrorixEnum.ColumnState TitleTag
        {
            get { return this._titletag; }
            set
            {
                _isenabled_titletag = true;
                if (value != this._titletag)
                {
                    this._titletag = value;
                    this.NotifyPropertyChanged("TitleTag");
                }
            }
        }
        public DateTime UpdateTime
        {
            get { return this._updatetime; }
            set
            {
                _isenabled_updatetime = true;
                // UpdateTime is compared by ticks like CreateTime, and nothing in this class sets
                // it automatically when other properties change.
                if (value != this._updatetime)
                {
                    this._updatetime = value;
                    this.NotifyPropertyChanged("UpdateTime");
                }
            }
        }
        public string VisitUrl
        {
            get { return this._visiturl; }
            set
            {
                _isenabled_visiturl = true;
                if (value != this._visiturl)
                {
                    this._visiturl = value;
                    this.NotifyPropertyChanged("VisitUrl");
                }
            }
        }
        public string VisitUrlBackup
        {
            get { return this._visiturlbackup; }
            set
            {
                _isenabled_visiturlbackup = true;
                if (value != this._visiturlbackup)
                {
                    this._visiturlbackup = value;
                    this.NotifyPropertyChanged("VisitUrlBackup");
                }
            }
        }
        public MelrorixEnum.ColumnState VisitUrlTag
        {
            get { return this._visiturltag; }
            set
            {
                _isenabled_visiturltag = true;
                if (value != this._visiturltag)
                {
                    this._visiturltag = value;
                    this.NotifyPropertyChanged("VisitUrlTag");
                }
            }
        }
        public bool IsMerged
        {
            get { return this._ismerged; }
            set
            {
                // Raises the flag behind IsEnabled_IsMerged before checking for a change, the same
                // as every other notifying setter.
                _isenabled_ismerged = true;
                if (value != this._ismerged)
                {
                    this._ismerged = value;
                    this.NotifyPropertyChanged("IsMerged");
                }
            }
        }
        /// <summary>
        /// Raised with this object as sender and the changed property's name, only after the new
        /// value has been stored.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the given name to subscribers unchanged, so a misspelled or stale string here
        /// means bound listeners never hear about that property.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event is null and the call is skipped, so setters work on
            // objects nothing is bound to.
            if (PropertyChanged != null)
            {
                // A new PropertyChangedEventArgs is built per change, and subscribers run
                // synchronously inside the property setter before it returns.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
