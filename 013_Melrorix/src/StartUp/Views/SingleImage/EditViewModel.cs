using System.Collections.Generic;
using System.Linq;
using Melrorix.StartUp.Core.Interfaces;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.Base;
using Melrorix.StartUp.Core.Models.ModelTrans;
using Melrorix.StartUp.Interfaces;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.SingleImage
{
    /// <summary>
    /// Edit pane of the single image list: shows the single image selected in the list.
    /// </summary>
    public class EditViewModel : BaseViewModel, IEditViewModel
    {
        private readonly ISingleImageBusiness _business;
        private SingleImageModel _model = new SingleImageModel();

        public EditViewModel(ISingleImageBusiness business)
        {
            _business = business;
        }

        public bool EditIsEnabled { get; set; }

        public IListViewModel ListViewModel { get; set; }

        public SingleImageModel Model
        {
            get { return _model; }
            set
            {
                _model = value;
                NotifyOfPropertyChange(() => Model);
            }
        }

        public void ShowNullInfo()
        {
            Model = new SingleImageModel();
        }

        public void RefreshUI(IEnumerable<BaseMaterialModel> models)
        {
            if (models == null || !models.Any())
            {
                ShowNullInfo();
                return;
            }
            RefreshUI();
        }

        /// <summary>
        /// Shows the selected single image; with none or several selected the pane is blank.
        /// </summary>
        public void RefreshUI()
        {
            var uuids = ListViewModel.SelectedUUIDs;
            if (uuids == null || uuids.Count != 1)
            {
                ShowNullInfo();
                return;
            }
            var entities = _business.GetListByUUIDs(BAccount.GetDBKey(), uuids);
            Model = ModelTransFactory.GetModelTrans(MaterialType.SingleImage).TransEntitiesToModels(entities).Cast<SingleImageModel>().FirstOrDefault() ?? new SingleImageModel();
        }
    }
}
