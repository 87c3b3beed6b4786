/*
 * Contract for per-database settings that stores a change time with plan ids and a
 * DataDownLoadType, and reads back the last change time as a nullable DateTime. It also reads the
 * DbSetting row and adds, updates and reads merge flags. The using alias pins DataDownLoadType to
 * the RENNOTIA.API.Melrorix type, and SelectMergedState is the only member that takes no DBKey.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using DataDownLoadType = RENNOTIA.API.Melrorix.DataDownLoadType;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IDbSettingBusiness : IBaseBusiness
    {
        void Update(DBKey dbKey,DateTime dateTime,IEnumerable<long> planIds, DataDownLoadType dataDownLoadType);

        DateTime? GetLastChangeTime(DBKey dbKey);

        DbSetting GetSingle(DBKey dbKey);
        void UpdateIsMerged(DBKey dbKey);

        void AddIsMerged(DBKey dbKey);

        IEnumerable<bool> SelectIsMerged(DBKey dbKey);

        bool SelectMergedState();
    }
}
