/*
 * Drives a wizard step where each typed line becomes one subchain material, which is passed to the
 * owning ShortAddsViewModel. BtnNextClick splits the text into non-blank rows, stores them in
 * txtTitleRows and rejects more than 50. GetModels then turns each row into a validated
 * SubchainModel built by GetShortSubchainEntity. IsGroup picks both the format hint shown and the
 * material type of every entity built. SelecteEffectCallback must supply an argument before Next
 * is pressed, because building an entity reads its Binders.
 */
using Melrorix.StartUp.Core.Models;
using Melrorix.Language;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Caliburn.Micro;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.Models.Args;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Melrorix.StartUp.Core.Models.Subchain;
using Melrorix.StartUp.Views.Subchain.Add;

namespace Melrorix.StartUp.Views.Subchain
{
    public class ShortInputsViewModel : BaseViewModel
    {
        string _explanation;

        /// <summary>
        /// Rows from the last Next click. GetModels reads this field, so it is only filled after
        /// BtnNextClick has split the input.
        /// </summary>
        string[] txtTitleRows;
        private SelecteEffectArg _selecteEffectArg;
        private bool isGroup;
        #region 构造函数
        public ShortInputsViewModel()
        {
            //默认选择组合式
            IsGroup = true;
        }
        #endregion
        #region Properties

        /// <summary>
        /// Gets or Sets Owner
        /// </summary>
        public ShortAddsViewModel Owner { get; set; }

        /// <summary>
        /// Gets or Sets Explanation
        /// </summary>
        public string Explanation
        {
            get { return _explanation; }
            set
            {
                _explanation = value;
                base.NotifyOfPropertyChange(() => this.Explanation);
            }
        }

        private readonly string singleExplanation = "格式：子链名称（必填），子链URL（必填）";

        private readonly string groupExplanation = "格式：子链1名称（必填），子链1url（必填），子链2名称（必填），子链2url（必填），子链3名称，子链3url，子链4名称，子链4url";

        /// <summary>
        /// Upper limit on rows, counted after blank lines are dropped; 51 non-blank rows triggers
        /// the warning and nothing is passed on.
        /// </summary>
        private readonly int maxLinds = 50;

        /// <summary>
        /// 多行输入内容
        /// </summary>
        private string inputsText = "";
        public string InputsText
        {
            get { return inputsText; }
            set
            {
                inputsText = value;
                NotifyOfPropertyChange(() => this.InputsText);
            }
        }

        /// <summary>
        /// 是否为组合链
        /// </summary>
        public bool IsGroup
        {
            get { return isGroup; }
            set
            {
                isGroup = value;
                if (IsGroup)
                {
                    Explanation = groupExplanation;
                }
                else
                {
                    Explanation = singleExplanation;
                }
                NotifyOfPropertyChange(() => this.IsGroup);
            }
        }

        #endregion

        #region Methods
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        /// <summary>
        /// 返回
        /// </summary>
        public void BtnPreClick()
        {
            Owner.GoPre();

        }

        /// <summary>
        /// 下一步
        /// </summary>
        public void BtnNextClick()
        {
            // Splitting on both CR and LF with empty entries removed makes Windows line endings
            // and blank lines vanish: "a,b\r\n\r\nc,d" gives two rows.
            txtTitleRows = this.InputsText.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            if (txtTitleRows == null || txtTitleRows.Count() == 0)
            {
                // Empty input returns silently, with no warning.
                return;
            }
            //行数控制
            if (txtTitleRows.Length > maxLinds)
            {
                this.ShowWarningMessage("最多支持" + maxLinds.ToString() + "行数据");
                return;
            }
            //行数据转换Model
            List<SubchainModel> models = GetModels();


            Owner.GoNext(models);
        }


        /// <summary>
        /// 取消
        /// </summary>
        public void BtnCancelClick()
        {

            Owner.TryClose();
        }


        #endregion
        /// <summary>
        /// 初始化多行的输入
        /// </summary>
        public void Init()
        {
            this.InputsText = "";
        }

        public void SelecteEffectCallback(SelecteEffectArg arg)
        {
            _selecteEffectArg = arg;
        }

        #region 
        private List<SubchainModel> GetModels()
        {
            List<SubchainModel> models = new List<SubchainModel>();
            foreach (string item in txtTitleRows)
            {
                // Skips rows made only of tabs. A row of only spaces still gets through and
                // becomes an entity with no items, because the split below leaves it no values.
                if (string.IsNullOrEmpty(item) || string.IsNullOrEmpty(item.Replace("\t", "")))
                    continue;
                // ASCII comma, full-width comma, tab and space all separate fields, and a run of
                // them counts as one, so "A，a.com, B\tb.com" yields four values.
                string[] values = item.Split(new char[] { ',', '，','\t',' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                var subchainModel = new SubchainModel(GetShortSubchainEntity(values));
                //验证格式是否正确
                subchainModel.Validate();
                models.Add(subchainModel);
            }
            return models;
        }

        /// <summary>
        /// 生成子链素材
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private SubchainEntity GetShortSubchainEntity(string[] values)
        {
            SubchainEntity entity = new SubchainEntity();
            entity.AccountId = BAccount.CurrentAccount.AccountID;
            entity.Tag = OnlineType.Online;
            entity.DeviceType = DeviceType.Mobile;
            entity.CreateTime = entity.UpdateTime = DateTime.Now;
            // The same flag that chose the hint text decides whether this is a group or a single
            // link material.
            entity.MaterialType = this.isGroup ? MaterialType.SubchainLinkGroup : MaterialType.SubchainLinkSingle;

            entity.SubchainItemList = new List<SubchainItem>();

            // Values are read as name/URL pairs and an odd trailing value is dropped:
            // ["A","a.com","B","b.com","C"] gives two items ranked 101 and 102, and "C" is
            // ignored.
            var linkCount = values.Length / 2;
            for (int i = 0; i < linkCount; i++)
            {
                if (!string.IsNullOrEmpty(values[i * 2]) || !string.IsNullOrEmpty(values[i * 2 + 1]))
                {
                    SubchainItem item = new SubchainItem();
                    item.Rank = 101 + i;
                    item.Name = values[i * 2].Trim();
                    item.URL = MyTools.GetFormatUrl(values[i * 2 + 1].Trim());
                    entity.SubchainItemList.Add(item);
                }
            }


            // Requires SelecteEffectCallback to have run first, because _selecteEffectArg starts
            // out null.
            entity.GetMaterialStyleGrpList(_selecteEffectArg.Binders);

            return entity;
        }
        #endregion
    }
}
