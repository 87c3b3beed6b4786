/*
 * Adds one KeyWord lookup to the generic repository contract, taking a database key and any number
 * of integer indexes.
 */
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model.Entity;
using System.Collections.Generic;
using RENNOTIA.Model;

namespace RENNOTIA.DalSqlite.DalInterfaces
{
    public interface IKeyWordRepository : IBaseRepository<KeyWord>
    {
        IEnumerable<KeyWord> GetListByIndex(DBKey key, params int[] indexs);
    }
}
