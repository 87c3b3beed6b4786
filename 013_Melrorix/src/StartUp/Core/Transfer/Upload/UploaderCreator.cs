/*
 * Maps a material type to an uploader for one account, converting the generic list of material
 * entities to the entity type that uploader takes. CreateUploader covers the regular upload path
 * and CreateShadowUploader a separate set of shadow uploaders. Both test the type in a fixed
 * if-else chain and return null for a type that has no branch. The other factory methods wrap
 * account, plan, group and idea-shadow uploaders without any type test. Every uploader gets the
 * account state stored at construction.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    /// <summary>
    /// Its only state is the account, so one instance can create uploaders for several material
    /// types of the same account.
    /// </summary>
    public class UploaderCreator
    {
        /// <summary>
        /// Passed unchanged to every uploader created here.
        /// </summary>
        private MAccountState _accountState;

        public UploaderCreator(MAccountState accountState)
        {
            _accountState = accountState;
        }

        /// <summary>
        /// Cast followed by ToList converts the whole list at once, so an element of the wrong
        /// entity type throws InvalidCastException here, not later inside the uploader. An empty
        /// list gives an empty typed list. A materialType with no branch below leaves the result
        /// null, so callers must check for it.
        /// </summary>
        public IUploader CreateUploader(MaterialType materialType,IEnumerable<RENNOTIA.Model.Entity.IMaterialEntity> list,bool isFirst=true)
        {
            IUploader uploader = null;
            // Each branch matches a single MaterialType, so each call builds at most one uploader.
            if (materialType == MaterialType.Keyword)
            {
                List<RENNOTIA.Model.Entity.KeyWord> keywords = list.Cast<RENNOTIA.Model.Entity.KeyWord>().ToList();
                uploader = new KeywordUploader(_accountState, keywords,isFirst);
            }
            else if (materialType == MaterialType.Idea)
            {
                List<RENNOTIA.Model.Entity.Idea> ideas =list.Cast<RENNOTIA.Model.Entity.Idea>().ToList();
                uploader = new IdeaUploader(_accountState, ideas,isFirst);
            }
            else if (materialType == MaterialType.ExtraIdea)
            {
                List<RENNOTIA.Model.Entity.Extraidea> ideas = list.Cast<RENNOTIA.Model.Entity.Extraidea>().ToList();
                uploader = new ExtraideaUploader(_accountState, ideas, isFirst);
            }
            else if (materialType == MaterialType.SuperCrownIdea)
            {
                List<RENNOTIA.Model.Entity.SuperCrownidea> ideas = list.Cast<RENNOTIA.Model.Entity.SuperCrownidea>().ToList();
                uploader = new SuperCrownideaUploader(_accountState, ideas,isFirst);
            }
            else if (materialType == MaterialType.MobileSuperCrownIdea)
            {
                List<RENNOTIA.Model.Entity.SuperCrownidea> ideas = list.Cast<RENNOTIA.Model.Entity.SuperCrownidea>().ToList();
                uploader = new MobileSuperCrownideaUploader(_accountState, ideas,isFirst);
            }
            else if (materialType == MaterialType.SuperCrownKeywordPc)
            {
                List<RENNOTIA.Model.Entity.SuperCrownkeyword> crownkeywords = list.Cast<RENNOTIA.Model.Entity.SuperCrownkeyword>().ToList();
                uploader = new SuperCrownkeywordUploader(_accountState, crownkeywords,isFirst);
            }
            else if (materialType == MaterialType.SuperCrownKeywordMobile)
            {
                List<RENNOTIA.Model.Entity.SuperCrownkeyword> crownkeywords = list.Cast<RENNOTIA.Model.Entity.SuperCrownkeyword>().ToList();
                uploader = new MobileSuperCrownkeywordUploader(_accountState, crownkeywords);
            }
            else if (materialType == MaterialType.CommonKeyPC)
            {
                List<RENNOTIA.Model.Entity.CrownCommonKey> crownCommonKeys = list.Cast<RENNOTIA.Model.Entity.CrownCommonKey>().ToList();
                uploader = new PcCrownCommonkeyUploader(_accountState,crownCommonKeys,isFirst);
            }
            else if (materialType == MaterialType.CrownList)
            {
                List<RENNOTIA.Model.Entity.CrownList> crownLists = list.Cast<RENNOTIA.Model.Entity.CrownList>().ToList();
                uploader = new PCCrownListUploader(_accountState, crownLists, isFirst);
            }
            else if (materialType == MaterialType.SubchainSingleLong)
            {
                List<RENNOTIA.Model.Entity.SubchainEntity> subchains = list.Cast<RENNOTIA.Model.Entity.SubchainEntity>().ToList();
                uploader = new SubchainSingleLongUploader(_accountState, subchains,isFirst);
            }
            else if (materialType == MaterialType.SubchainSingleShort)
            {
                List<RENNOTIA.Model.Entity.SubchainEntity> subchains =list.Cast<RENNOTIA.Model.Entity.SubchainEntity>().ToList();
                uploader = new SubchainSingleShortUploader(_accountState, subchains,isFirst);
            }
            else if (materialType == MaterialType.SubchainGroupLong)
            {
                List<RENNOTIA.Model.Entity.SubchainEntity> subchains =list.Cast<RENNOTIA.Model.Entity.SubchainEntity>().ToList();
                uploader = new SubchainGroupLongUploader(_accountState, subchains,isFirst);
            }
            else if (materialType == MaterialType.SubchainGroupShort)
            {
                List<RENNOTIA.Model.Entity.SubchainEntity> subchains = list.Cast<RENNOTIA.Model.Entity.SubchainEntity>().ToList();
                uploader = new SubchainGroupShortUploader(_accountState, subchains,isFirst);
            }
            else if (materialType == MaterialType.CommonKey)
            {
                List<RENNOTIA.Model.Entity.CrownCommonKey> crownCommonKeys=list.Cast<RENNOTIA.Model.Entity.CrownCommonKey>().ToList();
                uploader=new CommonKeyUploader(_accountState, crownCommonKeys,isFirst);
            }
            else if (materialType == MaterialType.ListComponent)
            {
                List<RENNOTIA.Model.Entity.CrownList> crownLists = list.Cast<RENNOTIA.Model.Entity.CrownList>().ToList();
                uploader = new ListComponentUploader(_accountState, crownLists, isFirst);
            }
            else if (materialType == MaterialType.SingleImage)
            {
                List<RENNOTIA.Model.Entity.SingleImageEntity> entities = list.Cast<RENNOTIA.Model.Entity.SingleImageEntity>().ToList();
                uploader = new SingleImageUploader(_accountState, entities, isFirst);
            }
            else if (materialType == MaterialType.PicText)
            {
                List<RENNOTIA.Model.Entity.PicTextEntity> entities = list.Cast<RENNOTIA.Model.Entity.PicTextEntity>().ToList();
                uploader = new PicTextUploader(_accountState,  entities,isFirst);
            }
            else if (materialType == MaterialType.PicSet)
            {
                List<RENNOTIA.Model.Entity.PicSetEntity> entities = list.Cast<RENNOTIA.Model.Entity.PicSetEntity>().ToList();
                uploader = new PicSetUploader(_accountState, entities, isFirst);
            }
            else if (materialType == MaterialType.BigImage)
            {
                List<RENNOTIA.Model.Entity.BigImageEntity> entities = list.Cast<RENNOTIA.Model.Entity.BigImageEntity>().ToList();
                uploader = new BigImageUploader(_accountState, entities, isFirst);
            }
            // Null when no branch matched.
            return uploader;
        }

        /// <summary>
        /// Handles fewer types than CreateUploader: Keyword, Idea, ExtraIdea, SuperCrownKeywordPc
        /// and SuperCrownKeywordMobile have no branch and return null.
        /// </summary>
        public IUploader CreateShadowUploader(MaterialType materialType, IEnumerable<RENNOTIA.Model.Entity.IMaterialEntity> list, bool isFirst = true)
        {
            IUploader uploader = null;
            // The crown idea, common-key and list branches cast to the same entity types as
            // CreateUploader.
            if (materialType == MaterialType.SuperCrownIdea)
            {
                List<RENNOTIA.Model.Entity.SuperCrownidea> ideas = list.Cast<RENNOTIA.Model.Entity.SuperCrownidea>().ToList();
                uploader = new ShadowSuperCrownIdeaUploader(_accountState, ideas, isFirst);
            }
            else if (materialType == MaterialType.MobileSuperCrownIdea)
            {
                List<RENNOTIA.Model.Entity.SuperCrownidea> ideas = list.Cast<RENNOTIA.Model.Entity.SuperCrownidea>().ToList();
                uploader = new ShadowMobileSuperCrownIdeaUploader(_accountState, ideas, isFirst);
            }
            else if (materialType == MaterialType.CommonKeyPC)
            {
                List<RENNOTIA.Model.Entity.CrownCommonKey> crownCommonKeys = list.Cast<RENNOTIA.Model.Entity.CrownCommonKey>().ToList();
                uploader = new PcShadowCrownCommonkeyUploader(_accountState, crownCommonKeys, isFirst);
            }
            else if (materialType == MaterialType.CrownList)
            {
                List<RENNOTIA.Model.Entity.CrownList> crownLists = list.Cast<RENNOTIA.Model.Entity.CrownList>().ToList();
                uploader = new PCShadowCrownListUploader(_accountState, crownLists, isFirst);
            }
            else if (materialType == MaterialType.SubchainSingleLong)
            {
                List<RENNOTIA.Model.Entity.MaterialStyleEntity> subchains = list.Cast<RENNOTIA.Model.Entity.MaterialStyleEntity>().ToList();
                uploader = new SubchainSingleLongShadowUploader(_accountState, subchains, isFirst);
            }
            else if (materialType == MaterialType.SubchainSingleShort)
            {
                List<RENNOTIA.Model.Entity.MaterialStyleEntity> subchains = list.Cast<RENNOTIA.Model.Entity.MaterialStyleEntity>().ToList();
                uploader = new SubchainSingleShortShadowUploader(_accountState, subchains, isFirst);
            }
            else if (materialType == MaterialType.SubchainGroupLong)
            {
                List<RENNOTIA.Model.Entity.MaterialStyleEntity> subchains = list.Cast<RENNOTIA.Model.Entity.MaterialStyleEntity>().ToList();
                uploader = new SubchainGroupLongShadowUploader(_accountState, subchains, isFirst);
            }
            else if (materialType == MaterialType.SubchainGroupShort)
            {
                List<RENNOTIA.Model.Entity.MaterialStyleEntity> subchains = list.Cast<RENNOTIA.Model.Entity.MaterialStyleEntity>().ToList();
                uploader = new SubchainGroupShortShadowUploader(_accountState, subchains, isFirst);
            }
            else if (materialType == MaterialType.CommonKey)
            {
                List<RENNOTIA.Model.Entity.CrownCommonKey> crownCommonKeys = list.Cast<RENNOTIA.Model.Entity.CrownCommonKey>().ToList();
                uploader = new CommonKeyShadowUploader(_accountState, crownCommonKeys, isFirst);
            }
            else if (materialType == MaterialType.ListComponent)
            {
                List<RENNOTIA.Model.Entity.CrownList> crownLists = list.Cast<RENNOTIA.Model.Entity.CrownList>().ToList();
                uploader = new ListComponentShadowUploader(_accountState, crownLists, isFirst);
            }
            else if (materialType == MaterialType.SingleImage)
            {
                List<RENNOTIA.Model.Entity.MaterialStyleEntity> entities = list.Cast<RENNOTIA.Model.Entity.MaterialStyleEntity>().ToList();
                uploader = new SingleImageShadowUploader(_accountState, entities, isFirst);
            }
            else if (materialType == MaterialType.PicText)
            {
                List<RENNOTIA.Model.Entity.MaterialStyleEntity> entities = list.Cast<RENNOTIA.Model.Entity.MaterialStyleEntity>().ToList();
                uploader = new PicTextShadowUploader(_accountState, entities, isFirst);
            }
            else if (materialType == MaterialType.PicSet)
            {
                List<RENNOTIA.Model.Entity.MaterialStyleEntity> entities = list.Cast<RENNOTIA.Model.Entity.MaterialStyleEntity>().ToList();
                uploader = new PicSetShadowUploader(_accountState, entities, isFirst);
            }
            else if (materialType == MaterialType.BigImage)
            {
                List<RENNOTIA.Model.Entity.MaterialStyleEntity> entities = list.Cast<RENNOTIA.Model.Entity.MaterialStyleEntity>().ToList();
                uploader = new BigImageShadowUploader(_accountState, entities, isFirst);
            }
            // Null for any type without a shadow branch.
            return uploader;
        }

        /// <summary>
        /// Builds an uploader for a single account entity, passing isFirst through.
        /// </summary>
        public IUploader CreateAccountUploader(RENNOTIA.Model.Entity.Account account, bool isFirst)
        {
            return new AccountUploader(_accountState, account, isFirst);
        }

        public IUploader CreatePlanUploader(RENNOTIA.Model.Entity.PlanEntity plan, bool isfirst)
        {
            return new PlanUploader(_accountState, plan, isfirst);
        }

        /// <summary>
        /// The group sequence is passed on as given, without the Cast and ToList step the typed
        /// factories apply.
        /// </summary>
        public IUploader CreateGroupUploader(IEnumerable<RENNOTIA.Model.Entity.Group> list, bool isFirst)
        {
            return new GroupUploader(_accountState, list, isFirst);
        }

        /// <summary>
        /// Takes bare long ids instead of entities, unlike the other factory methods.
        /// </summary>
        public IUploader CreateIdeaShadowUploader(IEnumerable<long> list, bool isFirst)
        {
            return new IdeaShadowUploader(_accountState, list, isFirst);
        }
    }
}
