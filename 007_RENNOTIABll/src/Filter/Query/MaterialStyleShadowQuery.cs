/*
 * Finds non-shadow material styles whose material has a shadow style that matches the search. Sql
 * narrows the base query to shadow rows of the configured MaterialTypes, and Exceute reads their
 * UUIDs. A second query then returns the IsShadow=0 rows of the same types that share a MaterialId
 * with those shadow rows. MaterialTypes has to be set before Sql or Exceute is used, because both
 * call Select on it.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using Caliburn.Micro;
using System.Linq;

namespace RENNOTIA.Bll.Filter.Query
{
    public class MaterialStyleShadowQuery : BaseQuery
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            HashSet<string> idSet = new HashSet<string>();
            var msRepository = IoC.Get<IMaterialStyleRepository>();
            List<string> uuids = msRepository.GetCustomQueryByColumnName(aDbkey, Sql, Column);
            // With no shadow matches, the second query is skipped and an empty set is returned.
            if (uuids.Any())
            {
                // Uses the matching shadow UUIDs to find the non-shadow rows with the same
                // MaterialId and type. UUIDs are inserted quoted, with single quotes doubled.
                string sqlGetShadow = string.Format(@"SELECT UUID
FROM MaterialStyle
WHERE IsShadow=0 
AND MaterialType IN ({0})
AND MaterialId IN 
    (SELECT MaterialId FROM MaterialStyle WHERE UUID IN ({1}))", 
                    string.Join(",", MaterialTypes.Select(m => (int)m)),string.Join(",", uuids.Select(u => "'" + u.Replace("'", "''") + "'")));
                List<string> uuidsShadow = msRepository.GetCustomQueryByColumnName(aDbkey, sqlGetShadow, Column);
                if (uuidsShadow != null && uuidsShadow.Any())
                {
                    idSet = new HashSet<string>(uuidsShadow);
                }
            }
            return idSet;
        }

        public override string TableName
        {
			get { return "MaterialStyle"; }
        }

        public override string Column
        {
            get { return "UUID"; }
        }

        public bool IsShadow
        {
            get { return true; }

        }

        public MelrorixEnum.MaterialType[] MaterialTypes { get; set; }

        public override string Sql
        {
            get
            {
                // The extra condition is joined with "And" when the base text already contains
                // "where" in any case, and with "where" otherwise. For example, base "select UUID
                // from MaterialStyle" with types 1 and 2 gives "... where IsShadow=1 and
                // MaterialType in (1,2)".
                return string.Format("{0} {1} IsShadow={2} and MaterialType in ({3})",
                    base.Sql,
                    base.Sql.ToLower().Contains("where") ? "And" : "where",
                    IsShadow ? 1 : 0, 
                    string.Join(",", MaterialTypes.Select(m => (int)m)));
            }
        }
    }
}
