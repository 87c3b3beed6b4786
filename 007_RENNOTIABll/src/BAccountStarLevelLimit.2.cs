/*
 * Thin static pass-through that forwards reads and replacements of account star-level limits to
 * the data-access object held in Setting.iAccountStarLevelLimit, scoped by a DBKey.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Model.api;
using RENNOTIA.API.Melrorix.param;
using RENNOTIA.DalSqlite;
using RENNOTIA.API.Melrorix.interfaces;
using Caliburn;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Common;
using Melrorix.Framework.Log;
using RENNOTIA.Model.Sqlite;
using System.Windows;
using RENNOTIA.Common.Sqlite;
using RENNOTIA.Bll.Caches;
using RENNOTIA.Model.filter;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.undefinedEnum;
using RENNOTIA.Model.viewmodel;
using RENNOTIA.Model.enumeration;
using RENNOTIA.Model.Wrap;
using RENNOTIA.API;
using log4net;
namespace RENNOTIA.Bll
{
    public class BAccountStarLevelLimit
    {
        /// <summary>
        /// 删除原来的定义，然后更新
        /// </summary>
        public static void ClearAndUpdateAllLimits(DBKey key, List<MAccountStarLevelLimit> list)
        {
            // All of the clearing and writing happens in the data layer; this wrapper adds no
            // checks on key or list.
            Setting.iAccountStarLevelLimit.ClearAndUpdateAllLimits(key, list);
        }

        public static List<MAccountStarLevelLimit> GetAllLimits(DBKey key)
        {
            // The three trailing nulls are handed to the data-layer query unchanged, and their
            // meaning is decided there.
            return Setting.iAccountStarLevelLimit.GetAllLimits(key, null, null, null);
        }
    }
}
