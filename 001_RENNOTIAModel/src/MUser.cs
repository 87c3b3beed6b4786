/*
 * Holds a logged-in user's account details and tracks, per field, whether each value has been
 * assigned. Each wrapped setter marks its _isenabled flag, then stores the value and raises
 * PropertyChanged only when it differs. DisplayName and ToString build display text from Company
 * and Name. Equals and GetHashCode both use AccountID alone, so users with the same account ID act
 * as one key in hashed collections.
 */
using System;
using System.ComponentModel;



namespace RENNOTIA.Model
{
	public class MUser : INotifyPropertyChanged
	{
		/// <summary>
		/// Fields keep .NET defaults until assigned: null strings, zero numbers and enums, false,
		/// DateTime.MinValue.
		/// </summary>
		private string _useruuid;
	    private short _platformtype;
	    private int _usertype;
		private MelrorixEnum.MyRole _role;
		private MelrorixEnum.UseType _use;
	    private long _accountid;
        private string _agentname;
        private string _name;
        private long _loginnumber;
        private bool _rememberPassword;
        private string _password;
        private DateTime _logintime;
        private DateTime _createtime;
        private string _company;
        /// <summary>
        /// All false on construction; each turns true when its property's setter runs, even if the
        /// value is unchanged.
        /// </summary>
        private bool _isenabled_useruuid;
	    private bool _isenabled_platformtype;
	    private bool _isenabled_usertype;
	    private bool _isenabled_role;
	    private bool _isenabled_use;
	    private bool _isenabled_accountid;
	    private bool _isenabled_agentname;
	    private bool _isenabled_name;
	    private bool _isenabled_loginnumber;
	    private bool _isenabled_logintime;
	    private bool _isenabled_createtime;
	    private bool _isenabled_company;
	    private bool _isenabled_rememberpassword;
	    private bool _isenabled_password;

        /// <summary>
        /// Plain auto-property with no assigned flag and no change notification.
        /// </summary>
        public int ErrorCode { get; set; }

		   public string Useruuid
		   {
			   set
			   {
				   // Set before the comparison, so assigning the current value still marks the
				   // field as assigned.
				   _isenabled_useruuid= true; 
				   // Strings compare by content here, so an equal string raises no event.
				   if(value!=_useruuid)
				   {
					   _useruuid = value;
					   this.NotifyPropertyChanged("Useruuid");
				   }
			   }
			   get { return _useruuid;  }
		   }

		   public short PlatformType
		   {
			   set
			   {
				   _isenabled_platformtype= true; 
				   if(value!=_platformtype)
				   {
					   _platformtype = value;
					   this.NotifyPropertyChanged("PlatformType");
				   }
			   }
			   get { return _platformtype;  }
		   }

		   public int UserType
		   {
			   set
			   {
				   _isenabled_usertype= true; 
				   if(value!=_usertype)
				   {
					   _usertype = value;
					   this.NotifyPropertyChanged("UserType");
				   }
			   }
			   get { return _usertype;  }
		   }

           public MelrorixEnum.MyRole Role
		   {
			   set
			   {
				   _isenabled_role= true; 
				   if(value!=_role)
				   {
					   _role = value;
					   this.NotifyPropertyChanged("Role");
				   }
			   }
			   get { return _role;  }
		   }

           public MelrorixEnum.UseType Use
		   {
			   set
			   {
				   _isenabled_use= true; 
				   if(value!=_use)
				   {
					   _use = value;
					   this.NotifyPropertyChanged("Use");
				   }
			   }
			   get { return _use;  }
		   }

		   public long AccountID
		   {
			   set
			   {
				   _isenabled_accountid= true; 
				   if(value!=_accountid)
				   {
					   _accountid = value;
					   this.NotifyPropertyChanged("AccountID");
				   }
			   }
			   get { return _accountid;  }
		   }

		   public string AgentName
		   {
			   set
			   {
				   _isenabled_agentname= true; 
				   if(value!=_agentname)
				   {
					   _agentname = value;
					   this.NotifyPropertyChanged("AgentName");
				   }
			   }
			   get { return _agentname;  }
		   }

		   public string Name
		   {
			   set
			   {
				   _isenabled_name= true; 
				   if(value!=_name)
				   {
					   _name = value;
					   this.NotifyPropertyChanged("Name");
				   }
			   }
			   get { return _name;  }
		   }

		   public long LoginNumber
		   {
			   set
			   {
				   _isenabled_loginnumber= true; 
				   if(value!=_loginnumber)
				   {
					   _loginnumber = value;
					   this.NotifyPropertyChanged("LoginNumber");
				   }
			   }
			   get { return _loginnumber;  }
		   }

        /// <summary>
        /// Same pattern for dates: equal ticks set the flag but raise no event.
        /// </summary>
        public DateTime LoginTime
		   {
			   set
			   {
				   _isenabled_logintime= true; 
				   if(value!=_logintime)
				   {
					   _logintime = value;
                       this.NotifyPropertyChanged("LoginTime");
				   }
			   }
               get { return _logintime; }
		   }

                   public DateTime CreateTime
		   {
			   set
			   {
				   _isenabled_createtime= true; 
				   if(value!=_createtime)
				   {
					   _createtime = value;
					   this.NotifyPropertyChanged("CreateTime");
				   }
			   }
			   get { return _createtime;  }
		   }

		   public string Company
		   {
			   set
			   {
				   _isenabled_company= true; 
				   if(value!=_company)
				   {
					   _company = value;
					   this.NotifyPropertyChanged("Company");
				   }
			   }
			   get { return _company;  }
		   }

		   public bool RememberPassword
		   {
			   set
			   {
				   _isenabled_rememberpassword= true; 
				   if(value!=_rememberPassword)
				   {
					   _rememberPassword = value;
					   this.NotifyPropertyChanged("RememberPassword");
				   }
			   }
			   get { return _rememberPassword;  }
		   }

		   public string Password
		   {
			   set
			   {
				   _isenabled_password= true; 
				   if(value!=_password)
				   {
					   _password = value;
					   this.NotifyPropertyChanged("Password");
				   }
			   }
			   get { return _password;  }
		   }

		
		 
		   /// <summary>
		   /// 设置或获取USERUUID值是否被赋值
		   /// </summary>	
		   public bool IsEnabled_Useruuid
		   {
			   // Writes the flag directly with no event and no change to the value; setting it to
			   // false marks the field as unassigned.
			   set{ _isenabled_useruuid = value; }
			   get{ return _isenabled_useruuid; }
		   }
	         
		   /// <summary>
		   /// 设置或获取PLATFORMTYPE值是否被赋值
		   /// </summary>	
		   public bool IsEnabled_PlatformType
		   {
			   set{ _isenabled_platformtype = value; }
			   get{ return _isenabled_platformtype; }
		   }
	         
		   /// <summary>
		   /// 设置或获取USERTYPE值是否被赋值
		   /// </summary>	
		   public bool IsEnabled_UserType
		   {
			   set{ _isenabled_usertype = value; }
			   get{ return _isenabled_usertype; }
		   }
	         
		   /// <summary>
		   /// 设置或获取ROLE值是否被赋值
		   /// </summary>	
		   public bool IsEnabled_Role
		   {
			   set{ _isenabled_role = value; }
			   get{ return _isenabled_role; }
		   }
	         
		   /// <summary>
		   /// 设置或获取USE值是否被赋值
		   /// </summary>	
		   public bool IsEnabled_Use
		   {
			   set{ _isenabled_use = value; }
			   get{ return _isenabled_use; }
		   }
	         
		   /// <summary>
		   /// 设置或获取ACCOUNTID值是否被赋值
		   /// </summary>	
		   public bool IsEnabled_AccountID
		   {
			   set{ _isenabled_accountid = value; }
			   get{ return _isenabled_accountid; }
		   }
	         
		   /// <summary>
		   /// 设置或获取AGENTNAME值是否被赋值
		   /// </summary>	
		   public bool IsEnabled_AgentName
		   {
			   set{ _isenabled_agentname = value; }
			   get{ return _isenabled_agentname; }
		   }
	         
		   /// <summary>
		   /// 设置或获取NAME值是否被赋值
		   /// </summary>	
		   public bool IsEnabled_Name
		   {
			   set{ _isenabled_name = value; }
			   get{ return _isenabled_name; }
		   }
	         
		   /// <summary>
		   /// 设置或获取LOGINNUMBER值是否被赋值
		   /// </summary>	
		   public bool IsEnabled_LoginNumber
		   {
			   set{ _isenabled_loginnumber = value; }
			   get{ return _isenabled_loginnumber; }
		   }
	         
		   /// <summary>
		   /// 设置或获取LOGINTIME值是否被赋值
		   /// </summary>	
		   public bool IsEnabled_LoginTime
		   {
			   set{ _isenabled_logintime = value; }
			   get{ return _isenabled_logintime; }
		   }
	         
		   /// <summary>
		   /// 设置或获取CREATETIME值是否被赋值
		   /// </summary>	
		   public bool IsEnabled_CreateTime
		   {
			   set{ _isenabled_createtime = value; }
			   get{ return _isenabled_createtime; }
		   }
	         
		   /// <summary>
		   /// 设置或获取COMPANY值是否被赋值
		   /// </summary>	
		   public bool IsEnabled_Company
		   {
			   set{ _isenabled_company = value; }
			   get{ return _isenabled_company; }
		   }

            /// <summary>
		   /// 设置或获取REMEMBERPASSWORD值是否被赋值
		   /// </summary>	
		   public bool IsEnabled_RememberPassword
		   {
			   set{ _isenabled_rememberpassword = value; }
			   get{ return _isenabled_rememberpassword; }
		   }
	         
		   /// <summary>
		   /// 设置或获取PASSWORD值是否被赋值
		   /// </summary>	
		   public bool IsEnabled_Password
		   {
			   set{ _isenabled_password = value; }
			   get{ return _isenabled_password; }
		   }
	  

		 

		/// <summary>
		/// The class is not marked Serializable and the event has no NonSerialized attribute,
		/// unlike MSuperCrownidea.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Sends the event only when there is a subscriber; the name passed must match the property
		/// name exactly.
		/// </summary>
		protected void NotifyPropertyChanged(string info)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		/// <summary>
		/// string.Format turns null into empty text: with Name null and Company "X", the result is
		/// " X".
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0} {1}", this.Name, this.Company);
		}

	    /// <summary>
	    /// Computed each time it is read and never announced through PropertyChanged, so a binding
	    /// sees new values only when it reads the property again.
	    /// </summary>
	    public string DisplayName
	    {
	        get
	        {
                // An empty Company counts as missing, so Name is returned instead, and that can be
                // null.
                if (!string.IsNullOrEmpty(Company))
                {
                    return Company;
                }                
                return Name;
	        }
	    }

        /// <summary>
        /// Only AccountID decides equality: two users both with AccountID 5 are equal even if every
        /// other field differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The is test also accepts subclasses of MUser.
            if (!(obj is MUser))
            {
                return false;
            }

            MUser user = (MUser)obj;

            return (AccountID == user.AccountID);
        }

        /// <summary>
        /// Hashes the same single value Equals compares, so equal users share a hash. Keep
        /// AccountID unchanged while an instance is a key in a Dictionary or HashSet.
        /// </summary>
        public override int GetHashCode()
        {
            return AccountID.GetHashCode();
        }
	}
}
