/*
 * Chooses the converter for a material type from a static table. The table is filled once in the
 * static constructor and is then only read. Callers pass an entity's MaterialType and get back the
 * IModelTrans that knows how to convert or copy that kind of model.
 */
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.Models.ModelTrans.Models;
using Melrorix.StartUp.Core.Models.ModelTrans;
using System.Collections.Generic;

namespace Melrorix.StartUp.Core.Models.ModelTrans
{
    public class ModelTransFactory
    {
        /// <summary>
        /// Shared by all callers and never changed after the static constructor runs. The four
        /// subchain types each get their own SubchainModelTrans instance.
        /// </summary>
        static Dictionary<MaterialType, IModelTrans> _dic;
        static ModelTransFactory()
        {
            _dic = new Dictionary<MaterialType, IModelTrans>();
            _dic.Add(MaterialType.Plan, new PlanModelTrans());
            _dic.Add(MaterialType.LinkChainModeNormal, new SubchainModelTrans());
            _dic.Add(MaterialType.LinkChainModeGroup, new SubchainModelTrans());
            _dic.Add(MaterialType.LinkChainDirectionNormal, new SubchainModelTrans());
            _dic.Add(MaterialType.LinkChainDirectionGroup, new SubchainModelTrans());
            _dic.Add(MaterialType.SignalImage, new SingleImageModelTrans());
            _dic.Add(MaterialType.BigImage, new BigImageModelTrans());
            _dic.Add(MaterialType.PictureText, new PicTextModelTrans());
            _dic.Add(MaterialType.PictureCollection, new PicSetModelTrans());
        }

        /// <summary>
        /// Uses the dictionary indexer, so a material type missing from the table throws
        /// KeyNotFoundException instead of returning null.
        /// </summary>
        public static IModelTrans GetModelTrans(MaterialType materialType)
        {
            return _dic[materialType];
        }
    }
}
