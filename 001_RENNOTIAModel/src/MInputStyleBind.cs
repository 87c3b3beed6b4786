/*
 * Holds one record linking a style to a plan and a group as a bindable, serializable data object.
 * Each of the bind, style, plan and group references is held both as a uuid string and as a
 * numeric id. The record also carries pause values and an online status. Every data setter sets
 * its private flag on each assignment and raises PropertyChanged only when the stored value
 * differs. The IsEnabled_ properties expose and reset those flags, so callers can see which
 * properties were assigned since construction or since the last reset.
 */
namespace RENNOTIA.Model
{
    using System;
    using System.ComponentModel;
    using Melrorix.Language;
    using RENNOTIA.Model.MelrorixEnum;

    /// <summary>
    /// 样式与单元关系：sc_domestic_1_2_input_style_bind_YYYYMM(月表)
    /// </summary>
    [Serializable]
    public class MInputStyleBind : INotifyPropertyChanged
    {
        #region 字段
        private string _binduuid;
        private long _bindId;
        private string _styleuuid;
        private long _styleId;
        private string _planuuid;
        private long _planId;
        private string _groupuuid;
        private long _groupId;
        /// <summary>
        /// Pause, PauseTag and PauseBackup are independent fields. Setting Pause neither updates
        /// PauseBackup nor changes PauseTag, so any pairing between them is left to callers.
        /// </summary>
        private bool _pause;
        private ColumnState _pausetag;
        private bool _pausebackup;
        private OnlineType _tag;

        #region 扩展状态记录
        /// <summary>
        /// The flags are declared in a different order from the data fields. Each one is tied to
        /// its field only by the setter that sets it, so declaration order has no effect.
        /// </summary>
        private bool _isenabled_tag = false;
        private bool _isenabled_pausebackup = false;
        private bool _isenabled_pausetag = false;
        private bool _isenabled_pause = false;
        private bool _isenabled_groupid = false;
        private bool _isenabled_groupuuid = false;
        private bool _isenabled_planid = false;
        private bool _isenabled_planuuid = false;
        private bool _isenabled_binduuid = false;
        private bool _isenabled_bindid = false;
        private bool _isenabled_styleuuid = false;
        private bool _isenabled_styleid = false;
        #endregion
        #endregion

        #region 属性
        /// <summary>
        /// Binduuid and BindId are separate fields with separate flags, and setting one never
        /// updates the other. The same holds for the style, plan and group pairs below, so a caller
        /// can assign either form of a reference alone.
        /// </summary>
        public string Binduuid
        {
            get { return _binduuid; }
            set
            {
                // The flag is set first, so every assignment is recorded, including one that
                // repeats the current value and therefore raises no event.
                _isenabled_binduuid = true;
                if (value != _binduuid)
                {
                    _binduuid = value;
                    NotifyPropertyChanged("Binduuid");
                }
            }
        }

        public long BindId
        {
            get { return _bindId; }
            set
            {
                _isenabled_bindid = true;
                // Example: a new instance has _bindId 0. BindId = 0 sets IsEnabled_BindId to true
                // without an event, while BindId = 42 stores 42 and raises PropertyChanged with
                // the name BindId.
                if (value != _bindId)
                {
                    _bindId = value;
                    NotifyPropertyChanged("BindId");
                }
            }
        }

        public string Styleuuid
        {
            get { return _styleuuid; }
            set
            {
                _isenabled_styleuuid = true;
                // String != compares text, so a different string instance with the same characters
                // is treated as unchanged.
                if (value != _styleuuid)
                {
                    _styleuuid = value;
                    NotifyPropertyChanged("Styleuuid");
                }
            }
        }

        public long StyleId
        {
            get { return _styleId; }
            set
            {
                _isenabled_styleid = true;
                if (value != _styleId)
                {
                    _styleId = value;
                    NotifyPropertyChanged("StyleId");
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

        public long PlanId
        {
            get { return _planId; }
            set
            {
                _isenabled_planid = true;
                if (value != _planId)
                {
                    _planId = value;
                    NotifyPropertyChanged("PlanId");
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

        public long GroupId
        {
            get { return _groupId; }
            set
            {
                _isenabled_groupid = true;
                if (value != _groupId)
                {
                    _groupId = value;
                    NotifyPropertyChanged("GroupId");
                }
            }
        }

        public bool Pause
        {
            get { return _pause; }
            set
            {
                // Because false is the default, the first Pause = false on a new instance raises
                // nothing, yet IsEnabled_Pause still becomes true.
                _isenabled_pause = true;
                if (value != _pause)
                {
                    _pause = value;
                    NotifyPropertyChanged("Pause");
                }
            }
        }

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

        public OnlineType Tag
        {
            get { return _tag; }
            set
            {
                _isenabled_tag = true;
                // Only a different OnlineType value passes this comparison and triggers
                // notification. Reassigning the same value only sets the flag.
                if (value != _tag)
                {
                    _tag = value;
                    NotifyPropertyChanged("Tag");
                }
            }
        }

        #region 是否更新字段
        /// <summary>
        /// These accessors read and write the flags directly. They raise no event and leave the
        /// data fields unchanged, so setting one to false starts a fresh assignment record for that
        /// property without reverting its value.
        /// </summary>
        public bool IsEnabled_Tag
        {
            get { return _isenabled_tag; }
            set { _isenabled_tag = value; }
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

        public bool IsEnabled_Pause
        {
            get { return _isenabled_pause; }
            set { _isenabled_pause = value; }
        }

        public bool IsEnabled_GroupId
        {
            get { return _isenabled_groupid; }
            set { _isenabled_groupid = value; }
        }

        public bool IsEnabled_Groupuuid
        {
            get { return _isenabled_groupuuid; }
            set { _isenabled_groupuuid = value; }
        }

        public bool IsEnabled_PlanId
        {
            get { return _isenabled_planid; }
            set { _isenabled_planid = value; }
        }

        public bool IsEnabled_Planuuid
        {
            get { return _isenabled_planuuid; }
            set { _isenabled_planuuid = value; }
        }

        public bool IsEnabled_Binduuid
        {
            get { return _isenabled_binduuid; }
            set { _isenabled_binduuid = value; }
        }

        public bool IsEnabled_BindId
        {
            get { return _isenabled_bindid; }
            set { _isenabled_bindid = value; }
        }

        public bool IsEnabled_Styleuuid
        {
            get { return _isenabled_styleuuid; }
            set { _isenabled_styleuuid = value; }
        }

        public bool IsEnabled_StyleId
        {
            get { return _isenabled_styleid; }
            set { _isenabled_styleid = value; }
        }
        #endregion
        #endregion

        #region 事件
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name. When nothing is subscribed, the
        /// null check skips the call.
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
