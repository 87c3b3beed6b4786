/*
 * Query that returns UUID values from MaterialStyle, limited by default to IsShadow 0 and to the
 * material types listed in MaterialTypes.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Linq;

using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;


namespace RENNOTIA.Bll.Filter.Query
{
    public class MaterialStyleQuery : BaseQuery
    {
        private IMaterialStyleRepository _materialStyleRepository;

        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            // The repository is resolved through IoC on every run, and the column name is passed
            // along with the text.
            _materialStyleRepository = IoC.Get<IMaterialStyleRepository>();
            var uuids = _materialStyleRepository.GetCustomQueryByColumnName(aDbkey, Sql, Column);
            HashSet<string> uuidsSet = new HashSet<string>();
            if (uuids != null && uuids.Count > 0)
            {
                uuidsSet = new HashSet<string>(uuids);
            }
            return uuidsSet;
        }

        public override string TableName
        {
            get
            {
                return "MaterialStyle";
            }
        }

        public override string Column
        {
            get
            {
                return "UUID";
            }
        }

        public virtual bool IsShadow
        {
            get
            {
                return false;
            }
        }

        public RENNOTIA.Model.MelrorixEnum.MaterialType[] MaterialTypes
        {
            get;
            set;
        }

        public override string Sql
        {
            get
            {
                // MaterialTypes must be set before Sql is read: a null array makes Select throw,
                // and an empty one writes "in ()". Types whose int values are 1 and 3 give
                // "MaterialType in (1,3)".
                return string.Format("{0} {1} IsShadow={2} and MaterialType in ({3})", base.Sql, base.Sql.ToLower().Contains("where") ? "And" : "where", IsShadow ? 1 : 0, string.Join(",", MaterialTypes.Select(m => (int)m)));
            }
        }
    }
}
