using System;
using System.Collections.Generic;
using System.Data;
using Melrorix.MyControl;
using Melrorix.Present.MyPresenter;
using Melrorix.Present.ViewInterface;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 计算机超级皇冠关键词tab页；购买通过 MySupercrownKeywordPurchase。
    /// </summary>
    public class MySupercrownkeyword : MaterialListControl, ISuperCrownkeywordListView
    {
        private SupercrownkeywordPresenter _keywordPresenter;

        public MySupercrownkeyword()
            : base("myDGV_supercrownkeywords")
        {
            AddColumn("C_Cpc", "Cpc", "关键词", true);
            AddColumn("C_Price", "Price", "出价", true);
            AddColumn("C_Pause", "Pause", "暂停", true);
            AddColumn("C_Status", "Status", "状态", true);
            AddButton("购买", (s, e) => new MySupercrownKeywordPurchase(DeviceType.PC).ShowDialog(this));
            this.Name = "MySupercrownkeyword";
        }

        public MyDataGirdView myDGV_supercrownkeywords
        {
            get { return Grid; }
        }

        public DataTable KeywordDataSource { get; set; }

        public List<MSuperCrownkeyword> KeywordToList { get; set; }

        public List<Int64> KeywordIds { get; set; }

        public void AttachPresenter(SupercrownkeywordPresenter keywordPresenter)
        {
            _keywordPresenter = keywordPresenter;
        }

        protected override List<string> IndexList
        {
            get { return BSuperCrownkeyword.keywordIndexList; }
        }

        protected override DataRow GetRow(string uuid)
        {
            return CachedRow(BSuperCrownkeyword.bindingDataKey, uuid, () => BSuperCrownkeyword.GetTableALL(aDbkey, null, new string[] { uuid }));
        }

        public void setDbkey(DBKey key)
        {
            aDbkey = key;
        }

        public void Loading()
        {
            if (!BeginLoading())
            {
                return;
            }
            AttachPresenter(new SupercrownkeywordPresenter(this, aDbkey));
            _keywordPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.SuperCrownkeyword, aDbkey), null);
            SetDisplayDataCount();
        }

        public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser == null || MyApplication.C_TabBar == null || !MyApplication.C_TabBar.IsHandleCreated)
            {
                return;
            }
            DBKey key = BAccount.GetDBKey();
            MyApplication.C_TabBar.UpdateTabError(Melrorix.MyControl.MyControl.TabItem.PCSuperCrownkeyword, BSuperCrownkeyword.isHaveOtherLocalState(key, ErrorCode.None));
        }
    }
}
