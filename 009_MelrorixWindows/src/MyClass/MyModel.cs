/*
 * Resolves promotion plan and group names to numeric IDs for keyword, idea and extra-idea rows,
 * and collects their distinct group uuids. MyCommonModel.UpdateID does the work in two passes.
 * First it batch-queries plans by name, then groups by name restricted to the plans found. Then it
 * walks the rows in order, carrying the current plan and group from row to row. Each derived model
 * copies its list into a base-typed list and calls that method, so the IDs land on the original
 * objects. The static aDbkey is shared by all callers and rebuilt on every UpdateID call.
 */
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;

namespace Melrorix.Windows.MyClass
{
		public class MyCommonModel
		{
				/// <summary>
				/// Overwritten on every UpdateID call with a key built from the current user's
				/// account ID, so it holds the key of the most recent call.
				/// </summary>
				protected static DBKey aDbkey = null;
        
				/// <summary>
				/// 推广计划ID
				/// </summary>
				public long PlanID { get; set; }
				/// <summary>
				/// 推广组ID
				/// </summary>
				public long GroupID { get; set; }
        /// <summary>
        /// 推广计划名称
        /// </summary>
        public string PlanName { get; set; }
        /// <summary>
        /// 推广组名称
        /// </summary>
				public string GroupName { get; set; }
				
				/// <summary>
				/// Fills PlanID and GroupID only where they are 0; non-zero IDs are kept.
				/// Consecutive rows with the same plan and group names reuse one lookup instead of
				/// searching again.
				/// </summary>
				public static void UpdateID(List<MyCommonModel> list)
				{
						// Dereferences BUser.CurrentUser, so a current user must be set before
						// this runs.
						aDbkey = new DBKey() { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
						#region 更新ID
						// Fresh objects; each row's names are compared with these to decide
						// whether a new lookup is needed.
						MPlan tempPlan = new MPlan();        //当前推广计划
						MGroup tempGroup = new MGroup();        //当前推广组
						// Sets keep each name once in the batch queries; null and empty names are
						// left out.
						HashSet<string> planNames = new HashSet<string>();      //推广计划名称
						HashSet<string> groupNames = new HashSet<string>();     //当前推广组名称

						foreach (MyCommonModel model in list)
						{
								if (!string.IsNullOrEmpty(model.PlanName))
								{
										planNames.Add(model.PlanName);
								}
								if (!string.IsNullOrEmpty(model.GroupName))
								{
										groupNames.Add(model.GroupName);
								}
						}
						//根据推广计划名称查询推广计划(排除不存在或已删除的推广计划)
						Dictionary<string, MPlan> plans = BPlan.GetPlansByNames(aDbkey, new List<string>(planNames).ToArray());
						// Plan uuids limit the group query to groups under plans that were found,
						// because one group name can exist under several plans.
						List<string> planuuids = new List<string>();
						foreach (string key in plans.Keys)
						{
								MPlan plan;
								// The key comes from Keys, so this lookup finds it.
								plans.TryGetValue(key, out plan);
								planuuids.Add(plan.Planuuid);
						}
						//查询推广组
						Dictionary<string, List<MGroup>> groups = BGroup.GetGroupsByNames(aDbkey, new List<string>(groupNames).ToArray(), planuuids.ToArray());

						foreach (MyCommonModel model in list)
						{
								// Remembers the previous row's plan so the group check below can
								// tell whether the plan name changed, even after tempPlan is
								// replaced.
								MPlan lastPlan = tempPlan;
								if (model.PlanName != tempPlan.CpcPlanName)
								{
										MPlan plan = null;
										// Dictionary.TryGetValue throws on a null key, hence the
										// guard; a null name leaves plan null.
										if (model.PlanName != null)
										{
												plans.TryGetValue(model.PlanName, out plan);
										}
										// An unknown plan name clears the current plan, so this
										// row's plan ID stays 0.
										if (plan != null)
										{
												tempPlan = plan;
										}
										else
										{
												tempPlan = new MPlan();
										}
								}
								// A new plan with an unchanged group name must still re-pick the
								// group. Example: rows (A, G) then (B, G); the second row's plan
								// name differs from lastPlan's, so G is searched again under B.
								if (model.PlanName != lastPlan.CpcPlanName || model.GroupName != tempGroup.GroupName)
								{
										// A null group name, or one with no match under the
										// current plan, clears the current group.
										tempGroup = new MGroup();
										if (model.GroupName != null && groups.ContainsKey(model.GroupName))
										{
												List<MGroup> namedGroups;
												groups.TryGetValue(model.GroupName, out namedGroups);
												// Takes the first same-named group whose plan uuid
												// matches the current plan's.
												MGroup grp = namedGroups.Find(
														delegate(MGroup grps)
														{
																return grps.Planuuid == tempPlan.Planuuid;
														}
												);
												// When nothing matches, the current group stays empty,
												// so this row's group ID stays 0.
												if (grp != null)
												{
														tempGroup = grp;
												}
										}
								}

								// Example: a row arriving with PlanID 5 keeps 5; one with PlanID 0
								// takes tempPlan.CpcPlanId.
								model.PlanID = model.PlanID != 0 ? model.PlanID : tempPlan.CpcPlanId;
								model.GroupID = model.GroupID != 0 ? model.GroupID : tempGroup.GroupID;
						}
						#endregion
				}
		}
    /// <summary>
    /// Plain property bag with no behaviour of its own.
    /// </summary>
    public class MyURLModel
		{
				public string URL { get; set; }
        public string Count { get; set; }
        public long CpcId { get; set; }
        public long IdeaId { get; set; }
				public int Num { get; set; }
				public string Reason { get; set; }
		}
    /// <summary>
    /// Inherits plan and group names and IDs so keyword lists can go through the shared UpdateID.
    /// </summary>
    public class MyKeyWordModel :MyCommonModel
		{
				public MyKeyWordModel()
				{
						// App fields start as empty strings rather than null.
						AppInvokeUrl = string.Empty;
						AppPackage = string.Empty;
				}
        public string PlanUuid{get;set;}
        public string GroupUuid{get;set;}
				public int UuID { get; set; }
				private string _name = string.Empty;
				public string KeyWordName
				{
						get{
								return _name;
						}
						set
						{
								// Each assignment goes through ConvertCHTToCHS and then
								// ConvertFullToHalf, so the getter returns the converted text, not
								// the raw value.
								_name = MyConvert.ConvertFullToHalf(MyConvert.ConvertCHTToCHS(value));
						}
				}
        public string MatchType{get;set;}
        public string Price{get;set;}
        public string OldPrice{get;set;}
				public bool IsGroupPrice { get; set; }
        private string _visitUrl = string.Empty;
				public string VisitorURL
        {
            get
            {
                return _visitUrl;
            }
            set
            {
                _visitUrl = value;
            }
        }
        private string _mobilevisitUrl = string.Empty;
				public string MobileVisitUrl
				{
						get
						{
								return _mobilevisitUrl;
						}
						set
						{
								_mobilevisitUrl = value;
						}
				}
				public string AppInvokeUrl { get; set; }
				public string AppPackage { get; set; }
        public string Pause{get;set;}
        public string Color{get;set;}
				public string Reason { get; set; }
				public bool New { get; set; }

        /// <summary>
        /// A List&lt;MyKeyWordModel&gt; cannot be passed as List&lt;MyCommonModel&gt;, so the
        /// references are copied. They are the same objects, so the resolved IDs appear on the
        /// keywords.
        /// </summary>
        public static void UpdateID(List<MyKeyWordModel> list)
        {
            List<MyCommonModel> comm = new List<MyCommonModel>();
            foreach (MyKeyWordModel model in list)
						{
								comm.Add(model);
            }
            
						MyCommonModel.UpdateID(comm);
        }
        /// <summary>
        /// Returns distinct non-empty group uuids in first-seen order; the Contains check rescans
        /// the result for each row.
        /// </summary>
        public static List<string> getGroupID(List<MyKeyWordModel> list)
        {
            List<string> groupIDs=new List<string>();
            
            foreach (MyKeyWordModel model in list)
            {
                if (!string.IsNullOrEmpty(model.GroupUuid))
                {
                    if (!groupIDs.Contains(model.GroupUuid))
                    {
                        groupIDs.Add(model.GroupUuid);
                    }
                }
            }

            return groupIDs;
        }
    }
    /// <summary>
    /// The title and both description setters pass values through ConvertCHTToCHS, while URLs are
    /// stored as given.
    /// </summary>
    [Serializable]
    public class MyIdeaModel :MyCommonModel
		{
				public string PlanUuid { get; set; }
				public string GroupUuid { get; set; }
        public long ID { get; set; }
				private string _ideaName = string.Empty;
				public string IdeaName
				{
						get
						{
								return _ideaName;
						}
						set
						{
								_ideaName = MyConvert.ConvertCHTToCHS(value);
						}
				}

				private string _descOne = string.Empty;
				public string DescOne
				{
						get
						{
								return _descOne;
						}
						set
						{
								_descOne = MyConvert.ConvertCHTToCHS(value);
						}
				}

				private string _desTwo = string.Empty;
				public string DescTwo
				{
						get
						{
								return _desTwo;
						}
						set
						{
								_desTwo = MyConvert.ConvertCHTToCHS(value);
						}
				}


      private string _visitUrl = string.Empty;
      public string VisitorURL{
          get
          {
              return _visitUrl;
          }
          set
          {
						  _visitUrl = value;
          }
      }
			public string ShowURL { get; set; }
      private string _mobilevisiturl = string.Empty;
			public string MobileVisitUrl
			{
					get
					{
							return _mobilevisiturl;
					}
					set
					{
							_mobilevisiturl = value;
					}
			}
			public string MobileShowUrl { get; set; }
        public string Pause{get;set;}
        public string Preference { get; set; }
        public string Color{get;set;}
				public string Reason { get; set; }
				public bool New { get; set; }

        /// <summary>
        /// Same copy into a base-typed list as for keywords, so the resolved IDs are written onto
        /// these ideas.
        /// </summary>
        public static void UpdateID(List<MyIdeaModel> list)
        {
            List<MyCommonModel> comm = new List<MyCommonModel>();
            foreach (MyIdeaModel model in list)
						{
								comm.Add(model);
            }
            
            MyCommonModel.UpdateID(comm);
        }
        /// <summary>
        /// Same distinct, first-seen-order uuid collection as for keywords.
        /// </summary>
        public static List<string> getGroupID(List<MyIdeaModel> list)
        {
            List<string> groupIDs=new List<string>();
            
            foreach (MyIdeaModel model in list)
            {
                if (!string.IsNullOrEmpty(model.GroupUuid))
                {
                    if (!groupIDs.Contains(model.GroupUuid))
                    {
                        groupIDs.Add(model.GroupUuid);
                    }
                }
            }

            return groupIDs;
        }              
    }
    /// <summary>
    /// Holds five name/URL pairs plus picture fields; unlike the keyword and idea models, its
    /// setters do no conversion.
    /// </summary>
    [Serializable]
    public class MyExtraideaModel : MyCommonModel
	{
		public string PlanUuid { get; set; }
		public string GroupUuid { get; set; }
	    public string Uuid{get;set;}
        
        public string Subchain1Name{get;set;}
        public string Subchain1Url{get;set;}
        
        public string Subchain2Name{get;set;}
        public string Subchain2Url{get;set;}
        
        public string Subchain3Name{get;set;}
        public string Subchain3Url{get;set;}
        
        public string Subchain4Name{get;set;}
        public string Subchain4Url{get;set;}
        
        public string Subchain5Name{get;set;}
        public string Subchain5Url{get;set;}
        public string Pic{get;set;}
        public string PicUrl{get;set;}
        public string Reason{get;set;}
		public bool New {get;set;}
	    public string Pause{get;set;}

        public string DeviceType { get; set; }
       
        /// <summary>
        /// Resolves IDs through the shared base method by the same copying step.
        /// </summary>
        public static void UpdateID(List<MyExtraideaModel> list)
        {
            List<MyCommonModel> comm = new List<MyCommonModel>();
            foreach (MyExtraideaModel model in list)
            {
                comm.Add(model);
            }
            
            MyCommonModel.UpdateID(comm);
        }
        /// <summary>
        /// Named differently from the other models' getGroupID, but returns the same distinct,
        /// non-empty, first-seen-order group uuids.
        /// </summary>
        public static List<string> getGroupUuid(List<MyExtraideaModel> list)
        {
            List<string> groupIDs=new List<string>();
            
            foreach (MyExtraideaModel model in list)
            {
                if (!string.IsNullOrEmpty(model.GroupUuid))
                {
                    if (!groupIDs.Contains(model.GroupUuid))
                    {
                        groupIDs.Add(model.GroupUuid);
                    }
                }
            }

            return groupIDs;
        }
    }
}
