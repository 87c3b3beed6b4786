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
    /// 移动超级皇冠关键词tab页；购买通过 MySupercrownKeywordPurchase。
    /// </summary>
    public class MyMobileSupercrownkeyword : MaterialListControl, IMobileSuperCrownkeywordListView
    {
        private MobileSupercrownkeywordPresenter _keywordPresenter;

        public MyMobileSupercrownkeyword()
            : base("myDGV_MobileSupercrownkeywords")
        {
            AddColumn("C_Cpc", "Cpc", "关键词", true);
            AddColumn("C_Price", "Price", "出价", true);
            AddColumn("C_Pause", "Pause", "暂停", true);
            AddColumn("C_Status", "Status", "状态", true);
            AddButton("购买", (s, e) => new MySupercrownKeywordPurchase(DeviceType.Mobile).ShowDialog(this));
            this.Name = "MyMobileSupercrownkeyword";
        }

        public MyDataGirdView myDGV_MobileSupercrownkeywords
        {
            get { return Grid; }
        }

        public DataTable KeywordDataSource { get; set; }

        public List<MSuperCrownkeyword> KeywordToList { get; set; }

        public List<Int64> KeywordIds { get; set; }

        public void AttachPresenter(MobileSupercrownkeywordPresenter keywordPresenter)
        {
            _keywordPresenter = keywordPresenter;
        }

        protected override List<string> IndexList
        {
            get { return BMobileSuperCrownkeyword.keywordIndexList; }
        }

        protected override DataRow GetRow(string uuid)
        {
            return CachedRow(BMobileSuperCrownkeyword.bindingDataKey, uuid, () => BMobileSuperCrownkeyword.GetTableALL(aDbkey, null, new string[] { uuid }));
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
            AttachPresenter(new MobileSupercrownkeywordPresenter(this, aDbkey));
            _keywordPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.MobileSuperCrownkeyword, aDbkey), null);
            SetDisplayDataCount();
        }

        public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser == null || MyApplication.C_TabBar == null || !MyApplication.C_TabBar.IsHandleCreated)
            {
                return;
            }
            DBKey key = BAccount.GetDBKey();
            // 移动超级皇冠关键词没有按本地状态的查询，按列表中各行的本地状态判断
            bool hasError = false;
            if (BMobileSuperCrownkeyword.keywordIndexList != null && BMobileSuperCrownkeyword.keywordIndexList.Count > 0)
            {
                foreach (DataRow dr in BMobileSuperCrownkeyword.GetTableALL(key, null, BMobileSuperCrownkeyword.keywordIndexList.ToArray()).Rows)
                {
                    hasError |= Convert.ToInt32(dr["LocalState"]) > (int)ErrorCode.None;
                }
            }
            MyApplication.C_TabBar.UpdateTabError(Melrorix.MyControl.MyControl.TabItem.MobileSuperCrownkeyword, hasError);
        }
    }
}
