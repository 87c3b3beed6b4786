/*
 * Holds one backup shadow idea record: its plan, group, device type, state, and attached subchain
 * and picture lists. The Pause, SubchainStatus and PicStatus setters each set a matching
 * IsEnabled_ flag to true on every assignment, even when the value is unchanged. They raise
 * PropertyChanged only when the value actually differs. So the flags show which of those three
 * properties has ever been assigned, while the event tells subscribers about real changes. The
 * remaining data properties are virtual auto-properties that raise no notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model
{
	/// <summary>
	/// 备用影子创意
	/// </summary>
    [Serializable]
	public class MExtraShadowIdea: INotifyPropertyChanged
	{
        /// <summary>
        /// Backing delegate for the PropertyChanged event. It stays null until the first subscriber
        /// is added, which is why NotifyPropertyChanged checks it before invoking.
        /// </summary>
        private PropertyChangedEventHandler PropertyChangedHandler;

        /// <summary>
        /// These are static readonly rather than const, so their values are read at run time
        /// instead of being inlined into calling assemblies.
        /// </summary>
        public static readonly int PC_CHAIN_COUNT = 5;
        public static readonly int PC_PIC_COUNT = 1;

        public static readonly int MOBILE_CHAIN_COUNT = 4;
        public static readonly int MOBILE_PIC_COUNT = 1;

        /// <summary>
        /// Can also be written directly, so a caller may reset the mark to false; the next Pause
        /// assignment sets it back to true.
        /// </summary>
        public bool IsEnabled_Pause
        {
            get { return _isenabled_pause; }
            set { _isenabled_pause = value; }
        }
        private bool _isenabled_pause;

        public bool IsEnabled_SubchainStatus
        {
            get { return _isenabled_subchainstatus; }
            set { _isenabled_subchainstatus = value; }
        }
        private bool _isenabled_subchainstatus;

        public bool IsEnabled_PicStatus
        {
            get { return _isenabled_picstatus; }
            set { _isenabled_picstatus = value; }
        }
        private bool _isenabled_picstatus;

		/// <summary>
		/// 创意uuid
		/// </summary>
		public virtual string Extraideauuid { get; set; }

		/// <summary>
		/// 创意Id
		/// </summary>
		public virtual long ExtraideaId { get; set; }

		/// <summary>
		/// 计划uuid
		/// </summary>
		public virtual string Planuuid { get; set; }

		/// <summary>
		/// 计划Name
		/// </summary>
        public virtual string PlanName { get; set; }

		/// <summary>
		/// cpc计划id
		/// </summary>
		public virtual long CpcPlanId { get; set; }

		/// <summary>
		/// 组标识
		/// </summary>
		public virtual string Groupuuid { get; set; }

		/// <summary>
		/// 组名称
		/// </summary>
		public virtual string GroupName { get; set; }

		/// <summary>
		/// cpc组ID
		/// </summary>
		public virtual long GroupId { get; set; }

		/// <summary>
		/// 是否新建，0不是新建的创意，1是新建的创意
		/// </summary>
		public virtual int IsNew { get; set; }

		/// <summary>
		/// 创意的搜索方式（PC搜索/移动搜索）
		/// </summary>
		public virtual OnlineType Tag { get; set; }

		/// <summary>
		/// 备用影子创意状态
		/// </summary>
		public virtual ErrorCode LocalState { get; set; }

		/// <summary>
		/// 创意暂停 true暂停，false启用
		/// </summary>
       
        private bool _pause;
        
        /// <summary>
        /// On a new object _pause is false, so assigning false marks IsEnabled_Pause but fires no
        /// event, while assigning true marks the flag and raises "Pause".
        /// </summary>
        public virtual bool Pause { 
            get { return _pause; }
            set {
                _isenabled_pause = true;
                if (value != _pause)
                {
                    _pause = value;
                    NotifyPropertyChanged("Pause");
                }
            }
        }
        /// <summary>
        /// The property name is passed as a literal string, so renaming a property means updating
        /// the string in its setter, or subscribers will see the old name.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChangedHandler != null)
            {
                PropertyChangedHandler(this, new PropertyChangedEventArgs(info));
            }
        }
	
        

		/// <summary>
		/// 链接状态
		/// </summary>
        private StatusAll _subchainstatus;
        /// <summary>
        /// Same pattern as Pause: assigning the StatusAll zero value to a new object only sets the
        /// flag, because the field already holds that default.
        /// </summary>
        public virtual StatusAll SubchainStatus {
            get { return _subchainstatus; }
            set
            {
                _isenabled_subchainstatus = true;
                if (value != _subchainstatus)
                {
                    _subchainstatus = value;
                    NotifyPropertyChanged("SubchainStatus");
                }
            }
        }

		/// <summary>
		/// 图片状态
		/// </summary>
        private StatusAll _picstatus;
        public virtual StatusAll PicStatus {
            get { return _picstatus; }
            set
            {
                _isenabled_picstatus = true;
                if (value != _picstatus)
                {
                    _picstatus = value;
                    NotifyPropertyChanged("PicStatus");
                }
            }
        }

		/// <summary>
		/// 创建时间
		/// </summary>
		public virtual DateTime CreateTime { get; set; }

		/// <summary>
		///  更新时间
		/// </summary>
		public virtual DateTime UpdateTime { get; set; }

		/// <summary>
		///  设备类型
		/// </summary>
		public virtual int DeviceType { get; set; }

		/// <summary>
		/// 有效性验证
		/// </summary>
		public virtual int Validity { get; set; }


		/// <summary>
		///link列表
		/// </summary>
		public virtual IList<MExtraShadowIdeaSubchain> SubchainList { get; set; }

		/// <summary>
		/// 图片列表
		/// </summary>
        public virtual IList<MExtraShadowIdeaPic> PicList { get; set; }

        /// <summary>
        /// Subscribers are stored in PropertyChangedHandler. Removing a handler that was never
        /// added leaves the delegate list unchanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { PropertyChangedHandler += value;}
            remove{PropertyChangedHandler -= value;}
        }
	}
}
