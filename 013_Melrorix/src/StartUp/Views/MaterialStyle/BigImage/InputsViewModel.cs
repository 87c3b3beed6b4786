/*
 * Collects up to fifty big-image rows typed or pasted into a grid and turns the filled ones into
 * entities for the add step held by Owner. Init fills Models with numbered blank rows, and
 * SelecteEffectCallback stores the chosen binding targets. The next button gathers the non-empty
 * rows, builds an entity on each, and passes them to Owner.GoNext. The effect argument must be set
 * before the next button is pressed, because each entity reads its binders.
 */
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Core.Models.BigImage;
using Melrorix.StartUp.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.MaterialStyle.BigImage
{
    public class InputsViewModel : BaseViewModel
    {
        /// <summary>
        /// Set only by SelecteEffectCallback; GetEntity reads its Binders for every filled row.
        /// </summary>
        SelecteEffectArg _selecteEffectArg;

        public AddsViewModel Owner { get; set; }

        public BindableCollection<BigImageModel> Models { get; set; }

        /// <summary>
        /// Used both as the number of blank rows Init creates and as the most rows the next button
        /// accepts.
        /// </summary>
        readonly int MaxPasteCount = 50;

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        public InputsViewModel()
        {
            Models = new BindableCollection<BigImageModel>();
        }

        List<BigImageModel> _selectedModels = new List<BigImageModel>();

        DataGrid dglist;
        public void DGList_SelectionChanged(object sender)
        {
            dglist = (DataGrid)sender;

            System.Collections.IList selectedItems = dglist.SelectedItems;

            // Each selection change replaces the list with a new copy of the grid's selected
            // items.
            _selectedModels = selectedItems.Cast<BigImageModel>().ToList();
        }

        public void BtnPreClick()
        {
            Owner.GoPre();
        }

        public void BtnNextClick()
        {
            var models = GetModels();

            // GetModels has already built entities on the rows by the time this limit is checked.
            if (models.Count > MaxPasteCount)
            {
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
            Models.Clear();
            for (int i = 0; i < MaxPasteCount; i++)
            {
                Models.Add(new BigImageModel() { Number = i + 1 });
            }

            NotifyOfPropertyChange(() => Models);
        }

        public void SelecteEffectCallback(SelecteEffectArg arg)
        {
            _selecteEffectArg = arg;
        }

        List<BigImageModel> GetModels()
        {
            var list = new List<BigImageModel>();
            foreach (var model in this.Models)
            {
                // A row counts as filled if any picture, URL or tag field holds non-blank text. A
                // row whose only text is in PauseName, or whose fields hold only spaces, is
                // skipped.
                if (!string.IsNullOrEmpty((model.BigPic ?? "").Trim()) ||
                    !string.IsNullOrEmpty((model.PicVisitUrl ?? "").Trim()) ||
                    !string.IsNullOrEmpty((model.Theme1 ?? "").Trim()) ||
                    !string.IsNullOrEmpty((model.Theme2 ?? "").Trim()) ||
                    !string.IsNullOrEmpty((model.Theme3 ?? "").Trim()) ||
                    !string.IsNullOrEmpty((model.Theme4 ?? "").Trim()) ||
                    !string.IsNullOrEmpty((model.Theme5 ?? "").Trim()))
                {
                    if (string.IsNullOrEmpty((model.PauseName ?? "").Trim()))
                    {
                        // A filled row with no pause setting gets the value that later gives Pause
                        // false.
                        model.PauseName = "启用";
                    }

                    GetEntity(model);

                    list.Add(model);
                }

            }

            return list;
        }

        private void GetEntity(BigImageModel model)
        {
            // Every entity gets the current account, the Ready tag, the mobile device type, the
            // big-image material type, and one timestamp for both creation and update.
            BigImageEntity entity = new BigImageEntity();
            entity.AccountId = BAccount.CurrentAccount.AccountID;
            entity.Tag = OnlineType.Ready;

            entity.DeviceType = DeviceType.MobileLite;

            entity.CreateTime = entity.UpdateTime = DateTime.Now;
            entity.MaterialType = MaterialType.BigImage;

            entity.BigPic = (model.BigPic ?? "").Trim();
            entity.BigPicTag = ColumnState.Normal;
            entity.PicVisitUrl = RENNOTIA.Common.MyTools.GetFormatUrl(model.PicVisitUrl);

            List<string> themes = new List<string>();
            // Tags keep their order from Theme1 to Theme5, with blanks skipped and the stored text
            // left untrimmed; for example, Theme1 "a", Theme2 empty and Theme4 " b" give ["a", "
            // b"].
            if (!string.IsNullOrEmpty((model.Theme1 ?? "").Trim()))
            {
                themes.Add(model.Theme1);
            }

            if (!string.IsNullOrEmpty((model.Theme2 ?? "").Trim()))
            {
                themes.Add(model.Theme2);
            }

            if (!string.IsNullOrEmpty((model.Theme3 ?? "").Trim()))
            {
                themes.Add(model.Theme3);
            }

            AddThemes(model, themes);

            entity.Themes = themes.ToArray();
            // Any pause text other than the default value marks the entity paused.
            entity.Pause = model.PauseName != "启用";

            // Throws if SelecteEffectCallback has not run, because _selecteEffectArg is then null.
            entity.GetMaterialStyleGrpList(_selecteEffectArg.Binders);

            model.Entity = entity;
            model.Reloading();
        }

        private static void AddThemes(BigImageModel model, List<string> themes)
        {
            if (!string.IsNullOrEmpty((model.Theme4 ?? "").Trim()))
            {
                themes.Add(model.Theme4);
            }

            if (!string.IsNullOrEmpty((model.Theme5 ?? "").Trim()))
            {
                themes.Add(model.Theme5);
            }
        }
    }
}
