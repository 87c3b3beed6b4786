/*
 * Empty view model for the common-keyword add flow; AddViewModel resolves it from IoC, and it
 * holds no state.
 */
using Caliburn.Micro;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Messages;

namespace Melrorix.StartUp.Views.MaterialStyle.CommonKey.Add
{
    public class InputViewModel : BaseViewModel, ISingleInstance
    {
        public InputViewModel()
        {
        }
    }
}
