/*
 * Adds a bindable edit-enabled flag and overridable refresh hooks to the base view model.
 */
using System.Collections.Generic;
using Melrorix.StartUp.Core.Models.Base;

namespace Melrorix.StartUp.Views
{
    public abstract class BaseEditViewModel:BaseViewModel
    {
        private bool editIsEnabled;

        public bool EditIsEnabled
        {
            get { return editIsEnabled; }
            set
            {
                editIsEnabled = value;
                NotifyOfPropertyChange(() => EditIsEnabled);
            }
        }

        private IEnumerable<BaseMaterialModel> _models;

        public virtual void ShowNullInfo()
        {
            
        }

        public virtual void RefreshUI(IEnumerable<BaseMaterialModel> models)
        {
            // Keeps the latest models in a private field that derived classes cannot read, so an
            // override must use its argument itself.
            _models = models;
        }

        public virtual void RefreshUI()
        {
            
        }
    }
}
