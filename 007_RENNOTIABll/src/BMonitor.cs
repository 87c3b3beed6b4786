/*
 * Keeps per-account usage counters and exception records in the function-monitor store, where each
 * account's data is addressed by a DBKey built from its AccountID. The add methods write only for
 * BAccount.CurrentAccount and do nothing when there is none. The counter methods first look up
 * rows whose Operation equals the enum name, then choose between update and insert. The bulk
 * methods walk BUser.CurrentUsers to clear or collect every account's items, logging failures
 * rather than throwing.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.BizConstants.validator.constants;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Log;
using RENNOTIA.Model.Common;

namespace RENNOTIA.Bll
{
    public class BMonitor
    {
        /// <summary>
        /// Adds the monitored item.
        /// </summary>
        /// <param name="itemName">Name of the item.</param>
        public static void AddMonitoredItem(MonitorFunctionCode itemName)
        {
            if (BAccount.CurrentAccount == null)
            {
                return;
            }
            DBKey dbKey = new DBKey
            {
                Type = DBType.FunctionMonitor,
                Key = BAccount.CurrentAccount.AccountID.ToString()
            };
            SqlWhere itemWhere = new SqlWhere
            {
                ColumnName = EMonitor.Operation.ToString(),
                Value = itemName.ToString(),
                Search = SearchSign.EQUAL
            };
            // Looks up existing rows for this operation; the result decides below whether to
            // increment or to create.
            List<MMonitor> itemList = Setting.iMonitor.GetList(dbKey, new List<SqlWhere> { itemWhere }, null, null, null, null);
            MMonitor monitorItem = new MMonitor
            {
                Operation = itemName.ToString(),
                Type = MMonitor.MonitorItemType.FUNCTION
            };
            // Only an exact single match is incremented, so a stored Frequency of 4 is written
            // back as 5. With no match, or with several, a new row starting at 1 is inserted. The
            // update sends a fresh object carrying Operation, Type and Frequency rather than the
            // fetched row.
            if (itemList.Count == 1)
            {
                monitorItem.Frequency = itemList[0].Frequency + 1;
                Setting.iMonitor.Update(dbKey, new List<MMonitor> { monitorItem });
            }
            else
            {
                monitorItem.Frequency = 1;
                Setting.iMonitor.Insert(dbKey, new List<MMonitor> { monitorItem });
            }
        }

        /// <summary>
        /// Adds the monitored item.
        /// </summary>
        /// <param name="itemName">Name of the item.</param>
        /// <param name="itemValue">The item value.</param>
        public static void AddMonitoredItem(MonitorFunctionCode itemName, int itemValue)
        {
            if (BAccount.CurrentAccount == null)
            {
                return;
            }
            DBKey dbKey = new DBKey
            {
                Type = DBType.FunctionMonitor,
                Key = BAccount.CurrentAccount.AccountID.ToString()
            };
            SqlWhere itemWhere = new SqlWhere
            {
                ColumnName = EMonitor.Operation.ToString(),
                Value = itemName.ToString(),
                Search = SearchSign.EQUAL
            };
            List<MMonitor> itemList = Setting.iMonitor.GetList(dbKey, new List<SqlWhere> { itemWhere }, null, null, null, null);
            MMonitor monitorItem = new MMonitor
            {
                Operation = itemName.ToString(),
                Frequency = itemValue,
                Type = MMonitor.MonitorItemType.FUNCTION
            };
            // Unlike the single-argument overload, the value replaces the stored Frequency instead
            // of adding to it, and any number of matches leads to an update.
            if (itemList.Count >= 1)
            {
                Setting.iMonitor.Update(dbKey, new List<MMonitor> { monitorItem });
            }
            else
            {
                Setting.iMonitor.Insert(dbKey, new List<MMonitor> { monitorItem });
            }
        }

        /// <summary>
        /// Adds the monitored exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="message">The message.</param>
        public static void AddMonitoredException(string exception, string message)
        {
            if (BAccount.CurrentAccount == null)
            {
                return;
            }
            DBKey dbKey = new DBKey
            {
                Type = DBType.FunctionMonitor,
                Key = BAccount.CurrentAccount.AccountID.ToString()
            };
            MMonitor monitorItem = new MMonitor
            {
                Operation = exception,
                Type = MMonitor.MonitorItemType.EXCEPTION,
                Message = message
            };
            // No lookup is made, so every call adds a separate exception row, even for a repeated
            // exception name.
            Setting.iMonitor.Insert(dbKey, new List<MMonitor> { monitorItem });
        }

        /// <summary>
        /// Deletes the monitor items of all accounts.
        /// </summary>
        public static void DeleteAllAccountMonitorItems()
        {
            if (BUser.CurrentUsers == null || BUser.CurrentUsers.Count == 0)
            {
                return;
            }
            DBKey aDBKey = new DBKey();
            // One try surrounds the whole loop, so an error on one account is logged and the
            // accounts after it are not deleted.
            try
            {
                foreach (MUser iUser in BUser.CurrentUsers)
                {
                    aDBKey = new DBKey
                    {
                        Type = DBType.FunctionMonitor,
                        Key = iUser.AccountID.ToString()
                    };
                    Setting.iMonitor.Delete(aDBKey, null);
                }
            }
            catch (Exception e)
            {
                MyLog.Bll.Print.Error(e.Message);
            }
        }

        /// <summary>
        /// Gets all account monitor items.
        /// </summary>
        /// <returns></returns>
        public static List<MMonitor> GetAllAccountMonitorItems()
        {
            List<MMonitor> monitorItemList = new List<MMonitor>();
            if (BUser.CurrentUsers == null || BUser.CurrentUsers.Count == 0)
            {
                return monitorItemList;
            }
            DBKey aDBKey = new DBKey();
            // An error stops the loop, and the items gathered so far are still returned.
            try
            {
                List<MMonitor> itemList;
                foreach (MUser iUser in BUser.CurrentUsers)
                {
                    aDBKey = new DBKey
                    {
                        Type = DBType.FunctionMonitor,
                        Key = iUser.AccountID.ToString()
                    };
                    itemList = Setting.iMonitor.GetList(aDBKey);
                    foreach (MMonitor item in itemList)
                    {
                        // Operation is rewritten on the fetched objects with type and account
                        // prefixes, so items from different accounts stay distinguishable. An item
                        // of account 123 named X becomes [FUNCTION][123][X]. Any type other than
                        // FUNCTION is labelled EXCEPTION.
                        if (item.Type == MMonitor.MonitorItemType.FUNCTION)
                            item.Operation = string.Format("[{0}][{1}][{2}]", MMonitor.MonitorItemType.FUNCTION, iUser.AccountID, item.Operation);
                        else
                            item.Operation = string.Format("[{0}][{1}][{2}]", MMonitor.MonitorItemType.EXCEPTION, iUser.AccountID, item.Operation);
                        monitorItemList.Add(item);
                    }
                }
            }
            catch (Exception e)
            {
                MyLog.Bll.Print.Error(e.Message);
            }
            return monitorItemList;
        }
    }
}
