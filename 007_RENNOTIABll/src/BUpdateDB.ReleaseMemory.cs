/*
 * Forwards a database key unchanged to ManagerConnection.ReleaseMemory; the business layer adds no
 * logic here.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite.Common;

namespace RENNOTIA.Bll
{
    public partial class BUpdateDB
    {
        public static void ReleaseMemory(DBKey dbkey)
        {
            ManagerConnection.ReleaseMemory(dbkey);
        }
    }
}
