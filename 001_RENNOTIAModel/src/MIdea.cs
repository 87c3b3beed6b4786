/*
 * MIdea holds one idea record in memory: its string and numeric identifiers, text and URL content,
 * a ColumnState tag per editable column, a Backup copy of several content values, report figures
 * and status values. Most properties share one setter pattern: it first marks a companion
 * IsEnabled flag true, then stores the value and raises PropertyChanged only when the new value
 * differs from the stored one. The flag therefore records that a property was written, while the
 * event records that its value changed. The IsEnabled_ properties expose those flags for reading
 * and clearing without raising any event. Nothing in the class copies values between a field and
 * its Backup or Tag counterpart, so callers must keep them in step.
 */
using System;
using RENNOTIA.Model.MelrorixEnum;
using System.ComponentModel;
namespace RENNOTIA.Model
{
    /// <summary>
    /// There is no constructor, so a new instance starts with null strings, zero numbers,
    /// zero-valued enums, DateTime.MinValue times and every IsEnabled flag false. Subscribers to
    /// PropertyChanged receive the public property name for each change.
    /// </summary>
    public class MIdea : INotifyPropertyChanged
    {
        /// <summary>
        /// The string identifiers here and the numeric ids below are stored separately; setting
        /// Ideauuid does not touch IdeaID or the reverse.
        /// </summary>
        private string _ideauuid;
        private string _groupuuid;
        private string _planuuid;
        private long _cpcplanid;
        private long _groupid;
        private long _ideaid;
        /// <summary>
        /// IsNew is a short, not a bool, and any short value is stored as given.
        /// </summary>
        private short _isnew;
        /// <summary>
        /// Current online value; TagBackup has the same OnlineType and is only changed by its own
        /// setter.
        /// </summary>
        private OnlineType _tag;
        /// <summary>
        /// LocalState is typed as ErrorCode and is compared and stored like the other enum-backed
        /// properties.
        /// </summary>
        private ErrorCode _localstate;
        private int _repeattag;
        /// <summary>
        /// One ColumnState per content column, plus pause and preference; each is set independently
        /// of the value it accompanies.
        /// </summary>
        private ColumnState _titletag;
        private ColumnState _description1tag;
        private ColumnState _description2tag;
        private ColumnState _visiturltag;
        private ColumnState _showurltag;
        private ColumnState _mobilevisiturltag;
        private ColumnState _mobileshowurltag;
        private ColumnState _pausetag;
        private ColumnState _preferencetag;
        /// <summary>
        /// Current content values; each has a matching Backup field below except Status.
        /// </summary>
        private bool _pause;
        private StatusAll _status;
        private string _title;
        private string _description1;
        private string _description2;
        private string _visiturl;
        private string _showurl;
        private string _mobilevisiturl;
        private string _mobileshowurl;
        /// <summary>
        /// Both times default to DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _createtime;
        private DateTime _updatetime;
        /// <summary>
        /// Backup values use the same types as their current counterparts; assigning a current
        /// value never updates its backup.
        /// </summary>
        private OnlineType _tagbackup;
        private string _titlebackup;
        private string _description1backup;
        private string _description2backup;
        private string _visiturlbackup;
        private string _showurlbackup;
        private string _mobilevisiturlbackup;
        private string _mobileshowurlbackup;
        private bool _pausebackup;
        /// <summary>
        /// Report figures are stored as given; RCtr is not derived from RClick and RImpression. For
        /// example, setting RClick to 5 and RImpression to 100 leaves RCtr at whatever was last
        /// assigned, not 0.05.
        /// </summary>
        private double _rcost;
        private double _rcpc;
        private long _rclick;
        private long _rimpression;
        private double _rctr;
        /// <summary>
        /// Shadow status and the two failure reasons sit beside Status; each is written only
        /// through its own setter.
        /// </summary>
        private StatusAll _shadowStatus;
        private string _auditFailedReason;
        private string _shadowFailedReason;
        private long _quality;

        /// <summary>
        /// The color fields drop the leading underscore but follow the same flag-then-compare
        /// setter pattern as the rest.
        /// </summary>
        private int color;
        private ColumnState colorTag;
        private int colorBackup;
        private int clickValue;
        /// <summary>
        /// Preference and its backup share IdeaPreferenceType; PreferenceTag tracks it as a
        /// ColumnState.
        /// </summary>
        private IdeaPreferenceType _preference;
        private IdeaPreferenceType _preferencebackup;
        /// <summary>
        /// Assignment flags: each is set true by its property's setter on every assignment, equal
        /// or not, and nothing in the class sets one back to false.
        /// </summary>
        private bool _isenabled_ideauuid;
        private bool _isenabled_groupuuid;
        private bool _isenabled_planuuid;
        private bool _isenabled_cpcplanid;
        private bool _isenabled_groupid;
        private bool _isenabled_ideaid;
        private bool _isenabled_isnew;
        private bool _isenabled_tag;
        private bool _isenabled_localstate;
        private bool _isenabled_repeattag;
        private bool _isenabled_titletag;
        private bool _isenabled_description1tag;
        private bool _isenabled_description2tag;
        private bool _isenabled_visiturltag;
        private bool _isenabled_showurltag;
        private bool _isenabled_mobilevisiturltag;
        private bool _isenabled_mobileshowurltag;
        private bool _isenabled_pausetag;
        private bool _isenabled_pause;
        private bool _isenabled_status;
        private bool _isenabled_title;
        private bool _isenabled_description1;
        private bool _isenabled_description2;
        private bool _isenabled_visiturl;
        private bool _isenabled_showurl;
        private bool _isenabled_mobilevisiturl;
        private bool _isenabled_mobileshowurl;
        private bool _isenabled_createtime;
        private bool _isenabled_updatetime;
        private bool _isenabled_tagbackup;
        private bool _isenabled_titlebackup;
        private bool _isenabled_description1backup;
        private bool _isenabled_description2backup;
        private bool _isenabled_visiturlbackup;
        private bool _isenabled_showurlbackup;
        private bool _isenabled_mobilevisiturlbackup;
        private bool _isenabled_mobileshowurlbackup;
        private bool _isenabled_pausebackup;
        private bool _isenabled_rcost;
        private bool _isenabled_rcpc;
        private bool _isenabled_rclick;
        private bool _isenabled_rimpression;
        private bool _isenabled_rctr;
        /// <summary>
        /// Flags spelled _isenable_ instead of _isenabled_ play the same role; each is read through
        /// the IsEnabled_ property named for its value.
        /// </summary>
        private bool _isenable_auditfailedreason;
        private bool _isenabled_shadowFailedReason;
        private bool _isenable_shadowFailedReason;
        private bool _isenable_shadowstatus;
        private bool _isenable_quality;
        private bool _isenable_preference;
        private bool _isenable_preferencetag;
        private bool _isenable_preferencebackup;
        private bool _isenable_color;
        private bool _isenable_colorBuckup;
        private bool _isenable_colorTag;
        private bool _isenabled_clickValue;
        /// <summary>
        /// ShadowLocalStatus's backing field has no assignment flag and its setter raises no event.
        /// </summary>
        private int shadowLocalStatus;

        /// <summary>
        /// Setter pattern shared by most properties. For example, with Title null, assigning "A"
        /// sets IsEnabled_Title true and raises "Title"; assigning "A" again keeps the flag true
        /// and raises nothing.
        /// </summary>
        public string Ideauuid
        {
            get { return _ideauuid; }
            set 
            {
                // The flag is set before the comparison, so even an assignment of the value
                // already held is recorded as a write.
                _isenabled_ideauuid = true;
                // String != compares contents, so an equal string from another source raises no
                // event, while null and the empty string count as different.
                if (value != _ideauuid)
                {
                    _ideauuid = value;
                    // The name passed must match the public property name, or bound listeners will
                    // not refresh this property.
                    NotifyPropertyChanged("Ideauuid");
                }
            }
        }
        public string Groupuuid
        {
            get { return _groupuuid; }
            set
            {
                _isenabled_groupuuid = true;
                if (value != _groupuuid)
                {
                    _groupuuid = value;
                    NotifyPropertyChanged("Groupuuid");
                }
            }
        }
        public string Planuuid
        {
            get { return _planuuid; }
            set
            {
                _isenabled_planuuid = true;
                if (value != _planuuid)
                {
                    _planuuid = value;
                    NotifyPropertyChanged("Planuuid");
                }
            }
        }
        /// <summary>
        /// Numeric plan id; a long is compared by value, so assigning 0 to a fresh instance raises
        /// no event but still sets the flag.
        /// </summary>
        public long CpcPlanId
        {
            get { return _cpcplanid; }
            set
            {
                _isenabled_cpcplanid = true;
                if (value != _cpcplanid)
                {
                    _cpcplanid = value;
                    NotifyPropertyChanged("CpcPlanId");
                }
            }
        }
        public long GroupID
        {
            get { return _groupid; }
            set
            {
                _isenabled_groupid = true;
                if (value != _groupid)
                {
                    _groupid = value;
                    NotifyPropertyChanged("GroupID");
                }
            }
        }
        public long IdeaID
        {
            get { return _ideaid; }
            set
            {
                _isenabled_ideaid = true;
                if (value != _ideaid)
                {
                    _ideaid = value;
                    NotifyPropertyChanged("IdeaID");
                }
            }
        }
        /// <summary>
        /// Comparison is by numeric value, so assigning the same short raises nothing.
        /// </summary>
        public short IsNew
        {
            get { return _isnew; }
            set
            {
                _isenabled_isnew = true;
                if (value != _isnew)
                {
                    _isnew = value;
                    NotifyPropertyChanged("IsNew");
                }
            }
        }
        /// <summary>
        /// Enum values are compared by their underlying number, so any cast value, named or not, is
        /// stored and compared the same way.
        /// </summary>
        public OnlineType Tag
        {
            get { return _tag; }
            set
            {
                _isenabled_tag = true;
                if (value != _tag)
                {
                    _tag = value;
                    NotifyPropertyChanged("Tag");
                }
            }
        }
        /// <summary>
        /// Plain pass-through: assigning here neither marks a flag nor raises PropertyChanged, so
        /// bound listeners will not see changes to it.
        /// </summary>
        public int ShadowLocalStatus
        {
            get { return shadowLocalStatus; }
            set { shadowLocalStatus = value; }
        }
        public ErrorCode LocalState
        {
            get { return _localstate; }
            set
            {
                _isenabled_localstate = true;
                if (value != _localstate)
                {
                    _localstate = value;
                    NotifyPropertyChanged("LocalState");
                }
            }
        }
        /// <summary>
        /// RepeatTag is an int, and every value is accepted as given.
        /// </summary>
        public int RepeatTag
        {
            get { return _repeattag; }
            set
            {
                _isenabled_repeattag = true;
                if (value != _repeattag)
                {
                    _repeattag = value;
                    NotifyPropertyChanged("RepeatTag");
                }
            }
        }
        /// <summary>
        /// Color, ColorTag and ColorBackup are three independent ints or states; changing Color
        /// does not update its tag or backup.
        /// </summary>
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
        public ColumnState ColorTag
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
        public int ColorBackup
        {
            get { return colorBackup; }
            set
            {
                // This setter marks _isenable_colorBuckup, the flag returned by
                // IsEnabled_ColorBackup.
                _isenable_colorBuckup = true;
                if (value != colorBackup)
                {
                    colorBackup = value;
                    NotifyPropertyChanged("ColorBackup");
                }
            }
        }
        public int ClickValue
        {
            get { return clickValue; }
            set
            {
                _isenabled_clickValue = true;
                if (value != clickValue)
                {
                    clickValue = value;
                    NotifyPropertyChanged("ClickValue");
                }
            }
        }
        /// <summary>
        /// Each column tag is written only through its own setter; changing Title, for example,
        /// leaves TitleTag as it was.
        /// </summary>
        public ColumnState TitleTag
        {
            get { return _titletag; }
            set
            {
                _isenabled_titletag = true;
                if (value != _titletag)
                {
                    _titletag = value;
                    NotifyPropertyChanged("TitleTag");
                }
            }
        }
        public ColumnState Description1Tag
        {
            get { return _description1tag; }
            set
            {
                _isenabled_description1tag = true;
                if (value != _description1tag)
                {
                    _description1tag = value;
                    NotifyPropertyChanged("Description1Tag");
                }
            }
        }
        public ColumnState Description2Tag
        {
            get { return _description2tag; }
            set
            {
                _isenabled_description2tag = true;
                if (value != _description2tag)
                {
                    _description2tag = value;
                    NotifyPropertyChanged("Description2Tag");
                }
            }
        }
        public ColumnState VisitUrlTag
        {
            get { return _visiturltag; }
            set
            {
                _isenabled_visiturltag = true;
                if (value != _visiturltag)
                {
                    _visiturltag = value;
                    NotifyPropertyChanged("VisitUrlTag");
                }
            }
        }
        public ColumnState ShowUrlTag
        {
            get { return _showurltag; }
            set
            {
                _isenabled_showurltag = true;
                if (value != _showurltag)
                {
                    _showurltag = value;
                    NotifyPropertyChanged("ShowUrlTag");
                }
            }
        }
        public ColumnState MobileVisitUrlTag
        {
            get { return _mobilevisiturltag; }
            set
            {
                _isenabled_mobilevisiturltag = true;
                if (value != _mobilevisiturltag)
                {
                    _mobilevisiturltag = value;
                    NotifyPropertyChanged("MobileVisitUrlTag");
                }
            }
        }
        public ColumnState MobileShowUrlTag
        {
            get { return _mobileshowurltag; }
            set
            {
                _isenabled_mobileshowurltag = true;
                if (value != _mobileshowurltag)
                {
                    _mobileshowurltag = value;
                    NotifyPropertyChanged("MobileShowUrlTag");
                }
            }
        }
        /// <summary>
        /// PauseTag is separate from Pause; toggling Pause does not change this tag.
        /// </summary>
        public ColumnState PauseTag
        {
            get { return _pausetag; }
            set
            {
                _isenabled_pausetag = true;
                if (value != _pausetag)
                {
                    _pausetag = value;
                    NotifyPropertyChanged("PauseTag");
                }
            }
        }
        /// <summary>
        /// A bool can only change between true and false, so each real toggle raises exactly one
        /// "Pause" event.
        /// </summary>
        public bool Pause
        {
            get { return _pause; }
            set
            {
                _isenabled_pause = true;
                if (value != _pause)
                {
                    _pause = value;
                    NotifyPropertyChanged("Pause");
                }
            }
        }
        /// <summary>
        /// Status has no Backup counterpart, unlike most content properties.
        /// </summary>
        public StatusAll Status
        {
            get { return _status; }
            set
            {
                _isenabled_status = true;
                if (value != _status)
                {
                    _status = value;
                    NotifyPropertyChanged("Status");
                }
            }
        }
        /// <summary>
        /// Title, Description1 and Description2 follow the string rule above: null to "" raises an
        /// event, "" to "" does not.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _isenabled_title = true;
                if (value != _title)
                {
                    _title = value;
                    NotifyPropertyChanged("Title");
                }
            }
        }
        public string Description1
        {
            get { return _description1; }
            set
            {
                _isenabled_description1 = true;
                if (value != _description1)
                {
                    _description1 = value;
                    NotifyPropertyChanged("Description1");
                }
            }
        }
        public string Description2
        {
            get { return _description2; }
            set
            {
                _isenabled_description2 = true;
                if (value != _description2)
                {
                    _description2 = value;
                    NotifyPropertyChanged("Description2");
                }
            }
        }
        /// <summary>
        /// The desktop and mobile URL pairs are stored separately; setting VisitUrl does not fill
        /// MobileVisitUrl.
        /// </summary>
        public string VisitUrl
        {
            get { return _visiturl; }
            set
            {
                _isenabled_visiturl = true;
                if (value != _visiturl)
                {
                    _visiturl = value;
                    NotifyPropertyChanged("VisitUrl");
                }
            }
        }
        public string ShowUrl
        {
            get { return _showurl; }
            set
            {
                _isenabled_showurl = true;
                if (value != _showurl)
                {
                    _showurl = value;
                    NotifyPropertyChanged("ShowUrl");
                }
            }
        }
        public string MobileVisitUrl
        {
            get { return _mobilevisiturl; }
            set
            {
                _isenabled_mobilevisiturl = true;
                if (value != _mobilevisiturl)
                {
                    _mobilevisiturl = value;
                    NotifyPropertyChanged("MobileVisitUrl");
                }
            }
        }
        public string MobileShowUrl
        {
            get { return _mobileshowurl; }
            set
            {
                _isenabled_mobileshowurl = true;
                if (value != _mobileshowurl)
                {
                    _mobileshowurl = value;
                    NotifyPropertyChanged("MobileShowUrl");
                }
            }
        }
        /// <summary>
        /// DateTime inequality compares ticks only, so a value that differs from the stored one
        /// only in Kind raises no event and is not stored, though the flag is still set.
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set
            {
                _isenabled_createtime = true;
                if (value != _createtime)
                {
                    _createtime = value;
                    NotifyPropertyChanged("CreateTime");
                }
            }
        }
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set
            {
                _isenabled_updatetime = true;
                if (value != _updatetime)
                {
                    _updatetime = value;
                    NotifyPropertyChanged("UpdateTime");
                }
            }
        }
        /// <summary>
        /// The Backup setters behave like the current-value setters, each raising its own Backup
        /// name.
        /// </summary>
        public OnlineType TagBackup
        {
            get { return _tagbackup; }
            set
            {
                _isenabled_tagbackup = true;
                if (value != _tagbackup)
                {
                    _tagbackup = value;
                    NotifyPropertyChanged("TagBackup");
                }
            }
        }
        public string TitleBackup
        {
            get { return _titlebackup; }
            set
            {
                _isenabled_titlebackup = true;
                if (value != _titlebackup)
                {
                    _titlebackup = value;
                    NotifyPropertyChanged("TitleBackup");
                }
            }
        }
        public string Description1Backup
        {
            get { return _description1backup; }
            set
            {
                _isenabled_description1backup = true;
                if (value != _description1backup)
                {
                    _description1backup = value;
                    NotifyPropertyChanged("Description1Backup");
                }
            }
        }
        public string Description2Backup
        {
            get { return _description2backup; }
            set
            {
                _isenabled_description2backup = true;
                if (value != _description2backup)
                {
                    _description2backup = value;
                    NotifyPropertyChanged("Description2Backup");
                }
            }
        }
        public string VisitUrlBackup
        {
            get { return _visiturlbackup; }
            set
            {
                _isenabled_visiturlbackup = true;
                if (value != _visiturlbackup)
                {
                    _visiturlbackup = value;
                    NotifyPropertyChanged("VisitUrlBackup");
                }
            }
        }
        public string ShowUrlBackup
        {
            get { return _showurlbackup; }
            set
            {
                _isenabled_showurlbackup = true;
                if (value != _showurlbackup)
                {
                    _showurlbackup = value;
                    NotifyPropertyChanged("ShowUrlBackup");
                }
            }
        }
        public string MobileVisitUrlBackup
        {
            get { return _mobilevisiturlbackup; }
            set
            {
                _isenabled_mobilevisiturlbackup = true;
                if (value != _mobilevisiturlbackup)
                {
                    _mobilevisiturlbackup = value;
                    NotifyPropertyChanged("MobileVisitUrlBackup");
                }
            }
        }
        public string MobileShowUrlBackup
        {
            get { return _mobileshowurlbackup; }
            set
            {
                _isenabled_mobileshowurlbackup = true;
                if (value != _mobileshowurlbackup)
                {
                    _mobileshowurlbackup = value;
                    NotifyPropertyChanged("MobileShowUrlBackup");
                }
            }
        }
        /// <summary>
        /// PauseBackup is a bool, so, like Pause, it raises an event only when toggled.
        /// </summary>
        public bool PauseBackup
        {
            get { return _pausebackup; }
            set
            {
                _isenabled_pausebackup = true;
                if (value != _pausebackup)
                {
                    _pausebackup = value;
                    NotifyPropertyChanged("PauseBackup");
                }
            }
        }
        /// <summary>
        /// Double comparison is exact. NaN is never equal to itself, so assigning NaN repeatedly
        /// stores it and raises "RCost" every time.
        /// </summary>
        public double RCost
        {
            get { return _rcost; }
            set
            {
                _isenabled_rcost = true;
                if (value != _rcost)
                {
                    _rcost = value;
                    NotifyPropertyChanged("RCost");
                }
            }
        }
        public double RCpc
        {
            get { return _rcpc; }
            set
            {
                _isenabled_rcpc = true;
                if (value != _rcpc)
                {
                    _rcpc = value;
                    NotifyPropertyChanged("RCpc");
                }
            }
        }
        /// <summary>
        /// RClick and RImpression are longs, so the comparison is exact with no NaN case.
        /// </summary>
        public long RClick
        {
            get { return _rclick; }
            set
            {
                _isenabled_rclick = true;
                if (value != _rclick)
                {
                    _rclick = value;
                    NotifyPropertyChanged("RClick");
                }
            }
        }
        public long RImpression
        {
            get { return _rimpression; }
            set
            {
                _isenabled_rimpression = true;
                if (value != _rimpression)
                {
                    _rimpression = value;
                    NotifyPropertyChanged("RImpression");
                }
            }
        }
        /// <summary>
        /// RCtr is stored, not computed; a caller that changes RClick or RImpression must assign
        /// RCtr itself.
        /// </summary>
        public double RCtr
        {
            get { return _rctr; }
            set
            {
                _isenabled_rctr = true;
                if (value != _rctr)
                {
                    _rctr = value;
                    NotifyPropertyChanged("RCtr");
                }
            }
        }
        /// <summary>
        /// This setter marks the flag exposed as IsEnabled_ShadowStatus.
        /// </summary>
        public StatusAll ShadowStatus
        {
            get { return _shadowStatus; }
            set
            {
                _isenable_shadowstatus = true;
                if (value != _shadowStatus)
                {
                    _shadowStatus = value;
                    NotifyPropertyChanged("ShadowStatus");
                }
            }
        }
        /// <summary>
        /// This setter marks the flag exposed as IsEnabled_AuditFailedReason.
        /// </summary>
        public string AuditFailedReason
        {
            get { return _auditFailedReason; }
            set
            {
                _isenable_auditfailedreason = true;
                if (value != _auditFailedReason)
                {
                    _auditFailedReason = value;
                    NotifyPropertyChanged("AuditFailedReason");
                }
            }
        }
        /// <summary>
        /// Uses the same string comparison as Title, raising "ShadowFailedReason" on change.
        /// </summary>
        public string ShadowFailedReason
        {
            get { return _shadowFailedReason; }
            set
            {
                _isenabled_shadowFailedReason = true;
                if (value != _shadowFailedReason)
                {
                    _shadowFailedReason = value;
                    NotifyPropertyChanged("ShadowFailedReason");
                }
            }
        }
        /// <summary>
        /// The flag this setter marks is read through IsEnabled_IdeaQuality, whose name differs
        /// from Quality.
        /// </summary>
        public long Quality
        {
            get { return _quality; }
            set
            {
                _isenable_quality = true;
                if (value != _quality)
                {
                    _quality = value;
                    NotifyPropertyChanged("Quality");
                }
            }
        }
        /// <summary>
        /// Preference, PreferenceBackup and PreferenceTag each raise their own name, and none
        /// updates the others.
        /// </summary>
        public IdeaPreferenceType Preference
        {
            get { return _preference; }
            set
            {
                _isenable_preference = true;
                if (value != _preference)
                {
                    _preference = value;
                    NotifyPropertyChanged("Preference");
                }
            }
        }
        public IdeaPreferenceType PreferenceBackup
        {
            get { return _preferencebackup; }
            set
            {
                _isenable_preferencebackup = true;
                if (value != _preferencebackup)
                {
                    _preferencebackup = value;
                    NotifyPropertyChanged("PreferenceBackup");
                }
            }
        }
        public ColumnState PreferenceTag
        {
            get { return _preferencetag; }
            set
            {
                _isenable_preferencetag = true;
                if (value != _preferencetag)
                {
                    _preferencetag = value;
                    NotifyPropertyChanged("PreferenceTag");
                }
            }
        }
        /// <summary>
        /// Flag accessors read and write the flags directly: they raise no event, and setting one
        /// does not assign or clear the value it tracks. A caller can reset a flag to false after
        /// consuming the assigned values; the next property assignment sets it true again.
        /// </summary>
        public bool IsEnabled_Ideauuid { get { return _isenabled_ideauuid; } set { _isenabled_ideauuid = value; } }
        public bool IsEnabled_Groupuuid { get { return _isenabled_groupuuid; } set { _isenabled_groupuuid = value; } }
        public bool IsEnabled_Planuuid { get { return _isenabled_planuuid; } set { _isenabled_planuuid = value; } }
        public bool IsEnabled_CpcPlanId { get { return _isenabled_cpcplanid; } set { _isenabled_cpcplanid = value; } }
        public bool IsEnabled_GroupID { get { return _isenabled_groupid; } set { _isenabled_groupid = value; } }
        public bool IsEnabled_IdeaID { get { return _isenabled_ideaid; } set { _isenabled_ideaid = value; } }
        public bool IsEnabled_IsNew { get { return _isenabled_isnew; } set { _isenabled_isnew = value; } }
        public bool IsEnabled_Tag { get { return _isenabled_tag; } set { _isenabled_tag = value; } }
        public bool IsEnabled_LocalState { get { return _isenabled_localstate; } set { _isenabled_localstate = value; } }
        public bool IsEnabled_RepeatTag { get { return _isenabled_repeattag; } set { _isenabled_repeattag = value; } }
        public bool IsEnabled_TitleTag { get { return _isenabled_titletag; } set { _isenabled_titletag = value; } }
        public bool IsEnabled_Description1Tag { get { return _isenabled_description1tag; } set { _isenabled_description1tag = value; } }
        public bool IsEnabled_Description2Tag { get { return _isenabled_description2tag; } set { _isenabled_description2tag = value; } }
        public bool IsEnabled_VisitUrlTag { get { return _isenabled_visiturltag; } set { _isenabled_visiturltag = value; } }
        public bool IsEnabled_ShowUrlTag { get { return _isenabled_showurltag; } set { _isenabled_showurltag = value; } }
        public bool IsEnabled_MobileVisitUrlTag { get { return _isenabled_mobilevisiturltag; } set { _isenabled_mobilevisiturltag = value; } }
        public bool IsEnabled_MobileShowUrlTag { get { return _isenabled_mobileshowurltag; } set { _isenabled_mobileshowurltag = value; } }
        public bool IsEnabled_PauseTag { get { return _isenabled_pausetag; } set { _isenabled_pausetag = value; } }
        public bool IsEnabled_Pause { get { return _isenabled_pause; } set { _isenabled_pause = value; } }
        public bool IsEnabled_Status { get { return _isenabled_status; } set { _isenabled_status = value; } }
        public bool IsEnabled_Title { get { return _isenabled_title; } set { _isenabled_title = value; } }
        public bool IsEnabled_Description1 { get { return _isenabled_description1; } set { _isenabled_description1 = value; } }
        public bool IsEnabled_Description2 { get { return _isenabled_description2; } set { _isenabled_description2 = value; } }
        public bool IsEnabled_VisitUrl { get { return _isenabled_visiturl; } set { _isenabled_visiturl = value; } }
        public bool IsEnabled_ShowUrl { get { return _isenabled_showurl; } set { _isenabled_showurl = value; } }
        public bool IsEnabled_MobileVisitUrl { get { return _isenabled_mobilevisiturl; } set { _isenabled_mobilevisiturl = value; } }
        public bool IsEnabled_MobileShowUrl { get { return _isenabled_mobileshowurl; } set { _isenabled_mobileshowurl = value; } }
        public bool IsEnabled_CreateTime { get { return _isenabled_createtime; } set { _isenabled_createtime = value; } }
        public bool IsEnabled_UpdateTime { get { return _isenabled_updatetime; } set { _isenabled_updatetime = value; } }
        public bool IsEnabled_TagBackup { get { return _isenabled_tagbackup; } set { _isenabled_tagbackup = value; } }
        public bool IsEnabled_TitleBackup { get { return _isenabled_titlebackup; } set { _isenabled_titlebackup = value; } }
        public bool IsEnabled_Description1Backup { get { return _isenabled_description1backup; } set { _isenabled_description1backup = value; } }
        public bool IsEnabled_Description2Backup { get { return _isenabled_description2backup; } set { _isenabled_description2backup = value; } }
        public bool IsEnabled_VisitUrlBackup { get { return _isenabled_visiturlbackup; } set { _isenabled_visiturlbackup = value; } }
        public bool IsEnabled_ShowUrlBackup { get { return _isenabled_showurlbackup; } set { _isenabled_showurlbackup = value; } }
        public bool IsEnabled_MobileVisitUrlBackup { get { return _isenabled_mobilevisiturlbackup; } set { _isenabled_mobilevisiturlbackup = value; } }
        public bool IsEnabled_MobileShowUrlBackup { get { return _isenabled_mobileshowurlbackup; } set { _isenabled_mobileshowurlbackup = value; } }
        public bool IsEnabled_PauseBackup { get { return _isenabled_pausebackup; } set { _isenabled_pausebackup = value; } }
        public bool IsEnabled_RCost { get { return _isenabled_rcost; } set { _isenabled_rcost = value; } }
        public bool IsEnabled_RCpc { get { return _isenabled_rcpc; } set { _isenabled_rcpc = value; } }
        public bool IsEnabled_RClick { get { return _isenabled_rclick; } set { _isenabled_rclick = value; } }
        public bool IsEnabled_RImpression { get { return _isenabled_rimpression; } set { _isenabled_rimpression = value; } }
        public bool IsEnabled_RCtr { get { return _isenabled_rctr; } set { _isenabled_rctr = value; } }
        /// <summary>
        /// Reads the flag marked by AuditFailedReason, the field spelled
        /// _isenable_auditfailedreason.
        /// </summary>
        public bool IsEnabled_AuditFailedReason { get { return _isenable_auditfailedreason; } set { _isenable_auditfailedreason = value; } }
        public bool IsEnabled_Preference { get { return _isenable_preference; } set { _isenable_preference = value; } }
        public bool IsEnabled_PreferenceBackup { get { return _isenable_preferencebackup; } set { _isenable_preferencebackup = value; } }
        public bool IsEnabled_PreferenceTag { get { return _isenable_preferencetag; } set { _isenable_preferencetag = value; } }
        public bool IsEnabled_ShadowStatus { get { return _isenable_shadowstatus; } set { _isenable_shadowstatus = value; } }
        /// <summary>
        /// Named IdeaQuality, but it reads the flag set by the Quality setter.
        /// </summary>
        public bool IsEnabled_IdeaQuality { get { return _isenable_quality; } set { _isenable_quality = value; } }
        public bool IsEnabled_Color { get { return _isenable_color; } set { _isenable_color = value; } }
        public bool IsEnabled_ColorTag { get { return _isenable_colorTag; } set { _isenable_colorTag = value; } }
        /// <summary>
        /// Returns _isenable_colorBuckup, set by the ColorBackup setter.
        /// </summary>
        public bool IsEnabled_ColorBackup { get { return _isenable_colorBuckup; } set { _isenable_colorBuckup = value; } }
        public bool IsEnabled_ClickValue { get { return _isenabled_clickValue; } set { _isenabled_clickValue = value; } }
        /// <summary>
        /// Raised by NotifyPropertyChanged with this instance as sender.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name when at least one handler is attached and
        /// does nothing otherwise. By the time it runs, the setter has already stored the new value
        /// and set the flag, so an exception thrown by a handler reaches the setter's caller with
        /// those changes kept.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
