/*
 * Shows the third wizard step. Import splits the models from the input step into entries to add
 * and entries that failed checks, and BtnNextClick saves the accepted ones. Import checks each
 * model against the bind limit of the first model's level and counts each accepted model against
 * it, so a batch cannot push past that limit. Adds copies each referenced picture into local
 * storage, points the entity at the copy and inserts all accepted entities in one call. On success
 * the list view reloads and the wizard closes.
 */
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.PicText;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;


using Melrorix.StartUp.Core.Models.Args;
using Caliburn.Micro;
using Melrorix.StartUp.Core.Models;
using log4net;
using Melrorix.Framework;
using Melrorix.StartUp.Core.EffectBind;

namespace Melrorix.StartUp.Views.MaterialStyle.PicText
{
    public class ResultViewModel : BaseViewModel
    {
        /// <summary>
        /// Resolved from the container when this view model is constructed.
        /// </summary>
        private Melrorix.Framework.ILogService _log = IoC.Get<Melrorix.Framework.ILogService>();
        public AddsViewModel Owner { get; set; }

        public BindableCollection<PicTextModel> AddInfos { get; set; }
        public BindableCollection<PicTextModel> FailedInfos { get; set; }

        private ListViewModel _listViewModel;
        public ListViewModel ListViewModel
        {
            get
            {
                if (_listViewModel == null)
                {
                    // Resolved on first use and kept. It is only used to reload after a successful
                    // save.
                    _listViewModel = IoC.Get<ListViewModel>();
                }
                return _listViewModel;
            }
        }

        private string _addsHeaderText;
        public string AddsHeaderText
        {
            get
            {
                return _addsHeaderText;
            }
            set
            {
                _addsHeaderText = value;
                NotifyOfPropertyChange(() => AddsHeaderText);
            }
        }
        private string _failedHeaderText;
        public string FailedHeaderText
        {
            get
            {
                return _failedHeaderText;
            }
            set
            {
                _failedHeaderText = value;
                NotifyOfPropertyChange(() => FailedHeaderText);
            }
        }

        #region method
        public void BtnPreClick()
        {
            Owner.GoPre();
        }
        public void BtnNextClick()
        {
            // The wizard closes only when Adds returns true. On false, including when AddInfos is
            // empty, it stays on this step.
            if (Adds())
            {
                ListViewModel.Loading();
            }
            else
            {
                return;
            }

            Owner.TryClose();
        }
        public void BtnCancelClick()
        {
            Owner.TryClose();
        }
        public void Import(List<PicTextModel> models)
        {
            // The collections are created on the first Import and cleared on later ones. Going
            // back and forward again therefore replaces the lists rather than appending to them.
            if (AddInfos == null)
            {
                AddInfos = new BindableCollection<PicTextModel>();
            }
            else
            {
                AddInfos.Clear();
            }

            if (FailedInfos == null)
            {
                FailedInfos = new BindableCollection<PicTextModel>();
            }
            else
            {
                FailedInfos.Clear();
            }

            if (models == null || models.Count == 0)
            {
                AddsHeaderText = string.Format("新增图文数据【{0}】", 0);
                FailedHeaderText = string.Format("校验失败图文【{0}】", 0);
                return;
            }

            // The limit and the current count come from the first model only and apply to the
            // whole batch. Its entity must have at least one style group, because Max over an
            // empty sequence throws.
            var first = models.First();
            var bindSetMode = new BindSetModel(MaterialType.Picture);
            var maxCount = bindSetMode.GetMaxCount(first.BindLevel);
            // The starting count is the highest bound count among the first model's target groups.
            var bindedCount = first.Entity.MaterialStyleGrpList.Select(m => bindSetMode.GetBindedCount(first.BindLevel, m.TargetUUID)).Max();
            var bindLevelButtonName = ReflectionHelper.GetEnumDescription(first.BindLevel);
            foreach (var model in models)
            {
                // Example: with maxCount 10 and bindedCount 8, three valid models go as follows.
                // The first two are accepted (8 to 9, then 9 to 10), and the third gets the limit
                // message. Models that fail validation do not raise the count.
                if (bindedCount >= maxCount)
                {
                    model.FailReason = string.Format("该{0}已绑定{1}条图文", bindLevelButtonName, maxCount);
                }
                else
                {
                    model.Validate(true);
                }

                if (string.IsNullOrEmpty(model.FailReason))
                {
                    AddInfos.Add(model);

                    bindedCount++;
                }
                else
                {
                    FailedInfos.Add(model);
                }
            }

            AddsHeaderText = string.Format("新增图文数据【{0}】", AddInfos.Count());
            FailedHeaderText = string.Format("校验失败图文【{0}】", FailedInfos.Count());
        }

        public bool Adds()
        {
            try
            {
                if (AddInfos != null && AddInfos.Count > 0)
                {
                    // entities is deferred, so it is enumerated once by the copy loop below and
                    // again by InsertList.
                    var entities = AddInfos.Select(m => m.Entity);

                    //图片地址的转换
                    var imgsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"RalveDor\Attach\imgs\");
                    // Each picture is copied into a folder per account under local app data, and
                    // the entity then points at the local copy. Each copy gets its own target
                    // path, even when two pictures share a file name.
                    foreach (var entity in entities)
                    {
                        foreach (var item in entity.PicArray)
                        {
                            string picUrl = item.PicUrl;
                            if (!String.IsNullOrEmpty(picUrl))
                            {
                                // "N" formats the Guid as 32 hex digits without hyphens. For
                                // example, a source ending in a.png becomes <32 hex digits>_a.png.
                                string picName = Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(picUrl);
                                string tPic = imgsPath + BAccount.CurrentAccount.AccountID.ToString() + "\\" + picName;
                                MyPicUtils.CopyPicWithMobileEnabled(picUrl, tPic);
                                item.PicUrl = tPic;
                            }
                        }
                    }

                    // The insert runs only after every copy has finished. If any copy throws, the
                    // insert is skipped and control goes to the catch, while pictures already
                    // copied and repointed keep their new paths.
                    DBKey dBKey = BAccount.GetDBKey();
                    IPicTextBusiness busi = IoC.Get<IPicTextBusiness>();
                    busi.InsertList(dBKey, entities);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and shown with the exception message, and returning false
                // keeps the wizard open.
                _log.ErrorFormat("批量添加图文：{0}", ex.Message);
                ShowWarningMessage(string.Format("批量添加图文失败：{0}", ex.Message));

                return false;
            }
        }
        #endregion
    }
}
