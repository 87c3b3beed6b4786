using System.Collections.Generic;
using System.Text;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// 账户下载CSV的行拆分：逗号分隔，字段可用双引号包起，引号内的""表示一个引号
    /// </summary>
    public class ReadCSV
    {
        public string[] GetReadLine(string line)
        {
            if (string.IsNullOrEmpty(line))
            {
                return new string[0];
            }
            List<string> cols = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c != '"')
                    {
                        cell.Append(c);
                    }
                    else if (i + 1 < line.Length && line[i + 1] == '"')
                    {
                        cell.Append('"');
                        i++;
                    }
                    else
                    {
                        quoted = false;
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',')
                {
                    cols.Add(cell.ToString());
                    cell.Length = 0;
                }
                else
                {
                    cell.Append(c);
                }
            }
            cols.Add(cell.ToString());
            return cols.ToArray();
        }
    }
}
