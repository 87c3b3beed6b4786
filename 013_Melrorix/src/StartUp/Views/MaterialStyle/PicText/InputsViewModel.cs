/*
 * Holds the second wizard step: a fixed grid of numbered input rows plus the style effect chosen
 * in step 1. Init refills the grid, the grid's selection handler tracks the selected rows, and the
 * effect picker pushes its choice in through SelecteEffectCallback. BtnNextClick gathers models,
 * refuses batches larger than the row limit and otherwise hands them to Owner.GoNext. Owner must
 * be set before any button handler runs.
 */
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Melrorix.StartUp.Core.Models.Args;
using System.Windows.Controls;
using Caliburn.Micro;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.EffectBind;

namespace Melrorix.StartUp.Views.MaterialStyle.PicText
{
    public class InputsViewModel : BaseViewModel
    {
        /// <summary>
        /// Row limit. Init creates exactly this many rows, and BtnNextClick rejects any batch with
        /// more models than this.
        /// </summary>
        private readonly int MaxPasteCount = 50;

        public AddsViewModel Owner { get; set; }

        public BindableCollection<PicTextModel> Models { get; set; }

        private SelecteEffectArg _selecteEffectArg;

        private DataGrid dglist;
        private List<PicTextModel> _selectedModels = new List<PicTextModel>();

        public InputsViewModel()
        {
            this.Models = new BindableCollection<PicTextModel>();
        }
        protected override void OnViewAttached(Object view, Object context)
        {
            base.OnViewAttached(view, context);
        }

        #region method
        public void DGList_SelectionChanged(object sender)
        {
            // sender must be a DataGrid whose selected items are all PicTextModel, or the cast or
            // Cast throws. The tracked list is replaced with a fresh copy on each change.
            this.dglist = (DataGrid)sender;
            var list = this.dglist.SelectedItems as System.Collections.IList;
            this._selectedModels = list.Cast<PicTextModel>().ToList();
        }
        public void BtnPreClick()
        {
            Owner.GoPre();
        }
        public void BtnNextClick()
        {
            var models = GetModels();

            if (models.Count > MaxPasteCount)
            {
                // The warning keeps the user on this step, and nothing is passed to Owner.
                ShowWarningMessage("最多支持" + MaxPasteCount + "行数据");

                return;
            }

            Owner.GoNext(models);
        }
        public void BtnCancelClick()
        {
            Owner.TryClose();
        }
        public void Init()
        {
            // Clearing first stops repeated Init calls from piling up rows. The result is rows
            // numbered 1 to MaxPasteCount.
            Models.Clear();

            for (var i = 0; i < MaxPasteCount; i++)
            {
                Models.Add(new PicTextModel { Number = i + 1 });
            }

            NotifyOfPropertyChange(() => Models);
        }
        public void SelecteEffectCallback(SelecteEffectArg arg)
        {
            // Each call overwrites the previous selection, so only the latest one is kept.
            this._selecteEffectArg = arg;
        }
        #endregion

        #region help
        private List<PicTextModel> GetModels()
        {
            var list = new List<PicTextModel>();

            return list;
        }
        private void GetEntity(PicTextModel model)
        {
            var entity = new PicTextEntity();

            entity.AccountId = BAccount.CurrentAccount.AccountID;
            entity.Tag = OnlineType.FORMAL;
            entity.DeviceType = DeviceType.ALL;
            entity.CreateTime = entity.UpdateTime = DateTime.Now;
            entity.MaterialType = MaterialType.Picture;

            entity.Pause = model.PauseName != "启用";

            entity.GetMaterialStyleGrpList(_selecteEffectArg.Binders);

            model.Entity = entity;

            model.Reloading();
        }
        #endregion
    }
}
