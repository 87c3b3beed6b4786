/*
 * Writes a three-column tab-separated list of account, plan and group names for the tree
 * selection. It outputs a header, the account name alone, then each selected plan followed by its
 * selected groups. The constructor resolves the database key and account the way BasicExport does,
 * but no statuses, budgets or child items are written.
 */
namespace Melrorix.StartUp.Core.Transfer.Export
{
	using Caliburn.Micro;
	using RENNOTIA.Bll;
	using RENNOTIA.Bll.Interfaces;
	using RENNOTIA.Bll.ModelService;
	using RENNOTIA.Common;
	using RENNOTIA.Model;
	using RENNOTIA.Model.Entity;
	using Melrorix.Language;
	using System.IO;
	using System.Windows;

	public class SimpleExport: IExport
	{
        private TreeViewModel _m = null;
        private MAccount _account = null;
        private DBKey aDbkey;
        //账户
        private string AccountName = string.Empty;
        //计划
        private string PlanName = string.Empty;
        //组
        protected string GroupName = "推广组名称";

        public SimpleExport(TreeViewModel m)
        {
            AccountName = AppLanguage.MyExport_AccountName;
            PlanName = AppLanguage.MyExport_PlanName;

            this._m = m;
            // The key is resolved first because the account lookup on the next line takes it.
            this.aDbkey = BAccount.GetDBKey(this._m.AccountID);
            this._account = RENNOTIA.Bll.BAccount.GetAccountByAccountId(this.aDbkey, this._m.AccountID);
        }

        public void Export(System.IO.StreamWriter sw)
        {
            sw.WriteLine(this.GetTitle());
            sw.WriteLine(this.GetAccount());
            foreach (PlanEntity plan in IoC.Get<IPlanBusiness>().GetPlanByUuids(this.aDbkey, this._m.Planuuids))
            {
                sw.WriteLine(this.GetPlan(plan));
                // Plans with no entry in Groupuuids get only their plan row.
                if (this._m.Groupuuids.ContainsKey(plan.UUID))
                {
                    foreach (var agroup in IoC.Get<IGroupBusiness>().GetGroupByUuids(this.aDbkey, this._m.Groupuuids[plan.UUID]))
                    {
                        sw.WriteLine(GetGroup(plan, agroup));
                    }
                }
            }
        }

        private string GetTitle()
        {
            return AccountName + "\t"  + PlanName + "\t" + GroupName;
        }

        private string GetAccount()
        {
            return this._account.AccountName;
        }

        private string GetPlan(PlanEntity plan)
        {
            return this._account.AccountName + "\t" + plan.CpcPlanName;
        }
        /// <summary>
        /// Group rows repeat the account and plan names so each line stands alone.
        /// </summary>
        private string GetGroup(PlanEntity plan,Group group)
        {
            return this._account.AccountName + "\t" + plan.CpcPlanName + "\t" + group.GroupName;
        }
    }
}
