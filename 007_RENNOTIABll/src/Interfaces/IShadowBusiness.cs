/*
 * Declares one lookup of shadow materials by id, returned as IMaterialEntity.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System.Collections.Generic;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IShadowBusiness
    {
        IEnumerable<IMaterialEntity> GetShadowListByIds(DBKey dbKey, IEnumerable<long> ids);
    }
}
