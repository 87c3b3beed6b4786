/*
 * Last step of the big-image add wizard. Import sorts the prepared rows into those to add and
 * those that fail, either on the binding-count limit or on their own validation. The next button
 * saves the first group: Adds copies each local picture into a per-account folder, points the
 * entity at the copy and inserts all entities in one call. Only on success is the list view
 * reloaded and the wizard closed; otherwise it stays open.
 */
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Views.BigImage;
using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using RENNOTIA.Bll.ModelService;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core.Models.BigImage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Melrorix.StartUp.Views.MaterialStyle.BigImage
{
    public class ResultViewModel : BaseViewModel
    {
        ILogService _log = IoC.Get<ILogService>();

        public AddsViewModel Owner { get; set; }

        public BindableCollection<BigImageModel> AddInfos { get; set; }

        public BindableCollection<BigImageModel> FailedInfos { get; set; }

        ListViewModel _listViewModel;
        /// <summary>
        /// Resolved from the IoC container on first use and then cached.
        /// </summary>
        public ListViewModel ListViewModel
        {
            get
            {
                if (_listViewModel == null)
                {
                    _listViewModel = IoC.Get<ListViewModel>();
                }
                return _listViewModel;
            }
        }

        string _addsHeaderText;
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

        string _failedHeaderText;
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

        public void BtnPreClick()
        {
            Owner.GoPre();
        }

        public void BtnNextClick()
        {
            // A false result, from an empty add list or a failed save, leaves the wizard open.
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

        public void Import(List<BigImageModel> models)
        {
            // Both collections are created once and cleared on later imports, so a second Import
            // after going back replaces the earlier results.
            if (AddInfos == null)
            {
                AddInfos = new BindableCollection<BigImageModel>();
            }
            else
            {
                AddInfos.Clear();
            }

            if (FailedInfos == null)
            {
                FailedInfos = new BindableCollection<BigImageModel>();
            }
            else
            {
                FailedInfos.Clear();
            }

            // models must not be empty, or First throws; the limit and the count come from the
            // first row alone and apply to every row.
            var firstModel = models.First();
            var bindSetMode = new BindSetModel(MaterialType.BigImage);
            var maxCount = bindSetMode.GetMaxCount(firstModel.BindLevel);
            // currentCount is the highest binding count among the first row's target groups, and
            // Max throws if that row has no groups.
            var currentCount = firstModel.Entity.MaterialStyleGrpList.Select(m => bindSetMode.GetBindedCount(firstModel.BindLevel, m.TargetUUID)).Max();

            var levelDesc = ReflectionHelper.GetEnumDescription(firstModel.BindLevel);
            foreach (var model in models)
            {
                // Example: with maxCount 10, currentCount 8 and five rows that pass validation,
                // rows one and two are added, raising the count to 10, and rows three to five fail
                // with the limit message without being validated.
                if (currentCount >= maxCount)
                {
                    model.FailReason = string.Format("该{0}已绑定{1}条大图", levelDesc, maxCount);
                }
                else
                {
                    model.Validate(true);
                }

                if (string.IsNullOrEmpty(model.FailReason))
                {
                    AddInfos.Add(model);
                    // Only added rows raise the count, so a row that fails validation leaves its
                    // slot for later rows.
                    currentCount += 1;
                }
                else
                {
                    FailedInfos.Add(model);
                }
            }

            AddsHeaderText = string.Format("新增大图数据【{0}】", AddInfos.Count());
            FailedHeaderText = string.Format("校验失败大图【{0}】", FailedInfos.Count());
        }

        public bool Adds()
        {
            try
            {
                if (AddInfos != null && AddInfos.Count > 0)
                {
                    var insertList = AddInfos.Select(m => m.Entity);
                    // The base path ends with a backslash, so appending the account id and the
                    // file name below gives a well-formed path.
                    string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalveDor\\Attach\\imgs\\");
                    foreach (var entity in insertList)
                    {
                        string beginPath = entity.BigPic;
                        // Rows with no picture path are inserted as they are, with nothing copied.
                        if (!string.IsNullOrEmpty(beginPath))
                        {
                            // The N format gives 32 hex digits with no hyphens, so for
                            // C:\pics\a.jpg the name is those digits, an underscore and a.jpg.
                            string imageName = Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(beginPath);
                            // The target is a folder per account under local app data, with the
                            // file name under a unique prefix, so two pictures with the same file
                            // name from different folders keep two copies.
                            string endPath = path + BAccount.CurrentAccount.AccountID + "\\" + imageName;

                            MyPicUtils.CopyPicWithMobileEnabled(beginPath, endPath);

                            entity.BigPic = endPath;
                        }
                    }

                    var dbKey = BAccount.GetDBKey();
                    // If the copy or insert throws, the error is logged and shown and false is returned.
                    // Entities already moved to the copied path keep that path.
                    IoC.Get<IBigImageBusiness>().InsertList(dbKey, insertList, false);

                    return true;
                }

                // Returns false without any message when there is nothing to add.
                return false;
            }
            catch (Exception ex)
            {
                _log.ErrorFormat("批量添加大图：{0}", ex.Message);
                ShowWarningMessage(string.Format("批量添加大图失败：{0}", ex.Message));
                return false;
            }
        }
    }
}
