/*
 * Collects pasted lines of subchain data for a multi-step add dialog and turns them into
 * SubchainModel objects. The pasted text lives in InputsText. On Next, the rows are split, capped
 * at 50, parsed into entities and handed to Owner.GoNext, while Previous and Cancel only delegate
 * to Owner. IsGroup selects both the format hint shown to the user and the material type of every
 * entity built. SelecteEffectCallback must have stored an argument before Next, because its
 * Binders feed each entity's style group list.
 */
using Melrorix.StartUp.Core.Models.Subchain;
using Melrorix.StartUp.Core.Models.Args;
using System.Collections.Generic;
using System.Linq;
using Melrorix.StartUp.Views;
using RENNOTIA.Model.Entity;
using System;
using System.Timers;
using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll;

namespace Melrorix.StartUp.Views.Subchain
{
    public class LongInputsViewModel : BaseViewModel
    {
        private readonly string groupExplanation = "格式：子链1标签（必填）,子链1内容（必填）,子链1URL（必填),子链2标签（必填）,子链2内容（必填）,子链2URL（必填）,子链3标签（必填）,子链3内容（必填）,子链3URL（必填）";
        private readonly string singleExplanation = "格式：标签（必填）,内容（必填）,URL（必填）";
        /// <summary>
        /// Upper bound on the number of non-empty input rows that BtnNextClick accepts.
        /// </summary>
        private readonly int maxLinds = 50;
        string inputsText = "";
        string _explanation;
        string[] txtTitleRows;
        SelecteEffectArg _selecteEffectArg;
        bool isGroup;

        public LongInputsViewModel()
        {
            // Setting the property rather than the field also initializes Explanation to the group
            // format text.
            IsGroup = true;
        }
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        #region bindings

        /// <summary>
        /// Must be set before any button handler runs, because every navigation action is delegated
        /// to it.
        /// </summary>
        public LongAddsViewModel Owner
        {
            get;
            set;
        }

        public string Explanation
        {
            get { return this._explanation; }
            set
            {
                this._explanation = value;
                NotifyOfPropertyChange(() => Explanation);
            }
        }

        public string InputsText
        {
            get { return inputsText; }
            set
            {
                inputsText = value;
                NotifyOfPropertyChange(() => InputsText);
            }
        }

        public void BtnPreClick()
        {
            Owner.GoPre();
        }

        public void BtnNextClick()
        {
            // Splitting on both CR and LF and removing empty entries treats CRLF, LF and blank
            // lines alike, so only lines with content count toward the limit.
            txtTitleRows = InputsText.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (txtTitleRows == null || txtTitleRows.Count() == 0)
            {
                return;
            }

            // Example: 51 rows show the warning and nothing is passed on, while 50 rows proceed.
            if (txtTitleRows.Length > maxLinds)
            {
                ShowWarningMessage("最多支持" + maxLinds.ToString() + "行数据");
                return;
            }

            List<SubchainModel> subchainModels = GetModels();

            Owner.GoNext(subchainModels);
        }

        public void BtnCancelClick()
        {
            Owner.TryClose();
        }

        #endregion

        public bool IsGroup
        {
            get
            {
                return isGroup;
            }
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
                NotifyOfPropertyChange(() => IsGroup);
            }
        }

        public void Init()
        {
            InputsText = "";
        }

        public void SelecteEffectCallback(SelecteEffectArg arg)
        {
            _selecteEffectArg = arg;
        }

        private List<SubchainModel> GetModels()
        {
            List<SubchainModel> models = new List<SubchainModel>();
            foreach (var item in txtTitleRows)
            {
                // Rows made only of tabs are skipped. Rows made only of spaces still pass this
                // test and produce an entity with no items.
                if (!string.IsNullOrEmpty(item) && !string.IsNullOrEmpty(item.Replace("\t", "")))
                {
                    // ASCII commas, full-width commas, tabs and spaces all separate fields, so a
                    // field cannot contain a space. A run of separators counts as one.
                    string[] values = item.Split(new char[] { ',', '，', '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    SubchainModel model = new SubchainModel(GetLongSubchainEntity(values));
                    model.IsGroup = IsGroup;
                    // Validate is called on every model, including models with missing fields, and
                    // the model is added to the list either way.
                    model.Validate();
                    models.Add(model);
                }
            }
            return models;
        }

        private SubchainEntity GetLongSubchainEntity(string[] values)
        {
            SubchainEntity sub = new SubchainEntity();
            sub.AccountId = BAccount.CurrentAccount.AccountID;
            sub.Tag = OnlineType.本地;
            sub.DeviceType = DeviceType.PC;
            sub.CreateTime = sub.UpdateTime = DateTime.Now;
            sub.MaterialType = IsGroup ? MaterialType.Style_MultiBranchLightWordChain_PC : MaterialType.Style_BranchLightWordChain_PC;
            {
                sub.SubchainItemList = new List<SubchainItem>();
                // Fields are read in triples of name, content and URL. Integer division drops a
                // trailing partial triple: for example, 7 values give 2 items and the seventh
                // value is ignored.
                int length = values.Length / 3;
                for (int i = 0; i < length; i++)
                {
                    SubchainItem tmpsubchainItem = new SubchainItem();
                    tmpsubchainItem.Name = values[i * 3].Trim();
                    tmpsubchainItem.Content = values[i * 3 + 1].Trim();
                    tmpsubchainItem.URL = MyTools.GetFormatUrl(values[i * 3 + 2].Trim());
                    sub.SubchainItemList.Add(tmpsubchainItem);
                }
            }
            {
                // The style group list is seeded with one first-level entry for the current
                // account, reusing the entity's material and device type, before the selected
                // binders are applied.
                sub.MaterialStyleGrpList = new List<MaterialStyleGrp>() { new MaterialStyleGrp() { 
                                        Level = MaterialStyleGrpLevel.一级,
                                        TargetId = BAccount.CurrentAccount.AccountID, 
                                        TargetUUID = BAccount.CurrentAccount.Accountuuid, 
                                        CreateTime =  DateTime.Now,
                                        MaterialType=sub.MaterialType,
                                        DeviceType=sub.DeviceType,
                                        Tag=OnlineType.线上
                                    }};
                sub.GetMaterialStyleGrpList(_selecteEffectArg.Binders);
            } return sub;
        }
    }
}
