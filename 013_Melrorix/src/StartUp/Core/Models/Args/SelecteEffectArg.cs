/*
 * Bundles a material style group level with a collection of binder models into one argument.
 */
namespace Melrorix.StartUp.Core.Models.Args 
{
    using System.Collections.Generic;
    using RENNOTIA.Model.Model;
    using RENNOTIA.Model.MelrorixEnum;

    public class SelecteEffectArg 
    {
        public MaterialStyleGrpLevel Level { get; set; }

        public IEnumerable<BinderModel> Binders { get; set; }
    }
}
