/*
 * Describes one column of an import table so the user can choose to import or ignore it. The
 * DataSet constructor reads the column's cells and starts it as imported unless every cell is
 * empty. It also takes the material type from the table name. The second constructor only records
 * a name mapping and leaves the import labels unset.
 */
using System.Data;
using System.Linq;
using Caliburn.Micro;

namespace Melrorix.StartUp.Core.Models
{
    public class ImportColumnSelectModel:PropertyChangedBase
    {
        public string MaterialTypeName { get; set; }
        public string PropertyName { get; set; }
        public int ColumIndex { get; set; }
        public string ColumnName { get; set; }
        public string ColumnEnName { get; set; }
        private bool _isImport;
        private string importState;
        private string optName;
        private bool optIsEnabled;
        public bool IsForceImport { get; set; }
        public string ImportState
        {
            get { return importState; }
            set
            {
                importState = value;
                NotifyOfPropertyChange(() => ImportState);
            }
        }

        public string OptName
        {
            get { return optName; }
            set
            {
                optName = value;
                NotifyOfPropertyChange(() => OptName);
            }
        }

        public bool OptIsEnabled
        {
            get { return optIsEnabled; }
            set
            {
                optIsEnabled = value;
                NotifyOfPropertyChange(() => OptIsEnabled); 
            }
        }

        /// <summary>
        /// ImportState and OptName always hold opposite labels: ImportState shows the current
        /// choice and OptName shows the choice the toggle would switch to.
        /// </summary>
        public bool IsImport
        {
            get
            {
                return _isImport;
            }
            set
            {
                _isImport = value;
                if (_isImport)
                {
                    ImportState = "导入";
                    OptName = "忽略";
                }
                else
                {
                    ImportState = "忽略";
                    OptName = "导入";
                }
            }
        }

        public ImportColumnSelectModel(string tableName, int columIndex, string columnName, bool isForceImport, DataSet ds)
        {
            ColumIndex = columIndex;
            ColumnName = columnName;
            // Runs before SetIsImport so both labels are filled even when the column is forced or
            // no DataSet is given.
            IsImport = true;
            IsForceImport = isForceImport;
            // A forced column keeps IsImport true, and its toggle is disabled.
            OptIsEnabled = !isForceImport;
            if (!IsForceImport && ds != null)
            {
                SetIsImport(ds.Tables[tableName]);
            }
            // First returns the first name contained in the table name and throws if none matches.
            // "移动皇冠样式" is listed before "皇冠样式" because the shorter name also occurs inside the
            // longer one.
            string[] materialTypeNames = new[] { "账户", "计划", "推广组", "关键词", "创意", "移动皇冠样式", "皇冠样式" };
            MaterialTypeName = materialTypeNames.First(m => tableName.Contains(m));
            if (MaterialTypeName == "计划")
            {
                MaterialTypeName = "推广计划";
            }
        }

        /// <summary>
        /// Builds a plain mapping entry; IsImport, ImportState and OptName keep their defaults.
        /// </summary>
        public ImportColumnSelectModel(string materialTypeName,string propertyName, string columnName, string columnEnName)
        {
            MaterialTypeName = materialTypeName;
            PropertyName = propertyName;
            ColumnName = columnName;
            ColumnEnName = columnEnName;
        }

        /// <summary>
        /// Stops at the first non-empty cell. DBNull prints as an empty string, so a column of
        /// DBNull counts as empty, and so does a table with no rows. For example, cells "", DBNull,
        /// "5" give IsImport true; all empty gives false.
        /// </summary>
        private void SetIsImport(DataTable dt)
        {
            bool isIgnore = true;
            for (var i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                if (dr[ColumIndex] != null && (!string.IsNullOrEmpty(dr[ColumIndex].ToString())))
                {
                    isIgnore = false;
                    break;
                }
            }
            IsImport = !isIgnore;
        }
    }
}
