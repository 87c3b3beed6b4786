using System.Collections.Generic;
using System.Text;

namespace Melrorix.Windows.MyClass.ExportLogic
{
    /// <summary>
    /// Builds CSV text row by row: AddRow starts a row, the indexer sets a cell by column title (new titles add a
    /// column), Export returns the rows (with the title line when asked) and empties the row list, so callers can
    /// append batch after batch to one file.
    /// </summary>
    public class CsvExport
    {
        private readonly string separator;
        private readonly bool quoteAll;
        private readonly List<string> fields = new List<string>();
        private readonly List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();

        public CsvExport(string separator, bool quoteAll)
        {
            this.separator = separator;
            this.quoteAll = quoteAll;
        }

        public object this[string field]
        {
            set
            {
                if (!fields.Contains(field))
                {
                    fields.Add(field);
                }
                rows[rows.Count - 1][field] = value;
            }
        }

        public void AddRow()
        {
            rows.Add(new Dictionary<string, object>());
        }

        public string Export(bool includeHeaderLine)
        {
            StringBuilder sb = new StringBuilder();
            if (includeHeaderLine)
            {
                sb.AppendLine(string.Join(separator, fields.ConvertAll(Quote)));
            }
            foreach (Dictionary<string, object> row in rows)
            {
                sb.AppendLine(string.Join(separator, fields.ConvertAll(f => Quote(row.ContainsKey(f) && row[f] != null ? row[f].ToString() : string.Empty))));
            }
            rows.Clear();
            return sb.ToString();
        }

        private string Quote(string value)
        {
            if (quoteAll || value.Contains(separator) || value.Contains("\"") || value.Contains("\n") || value.Contains("\r"))
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }
    }
}
