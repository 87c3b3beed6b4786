/*
 * Multi-line entry for search texts, one per line. Each edit rewrites the box through
 * tbText_TextChanged, converting and truncating lines, limiting their count and thinning blank
 * lines, while GetTextValues returns the non-blank lines in normalised form.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Linq;

namespace Melrorix.Windows.MyControl.Filter
{
    public partial class FilterNameTextControl : UserControl
    {
        /// <summary>
        /// Limits for tbText_TextChanged: lines longer than 100 by MyValidata.StrLength are
        /// truncated, and at most 1000 lines are kept.
        /// </summary>
        private int maxBytesLengthEachLine = 100;
        private int maxLinesCount = 1000;

        public FilterNameTextControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取输入框中的文本值的列表
        /// </summary>
        /// <returns></returns>
        public List<String> GetTextValues()
        {
            List<String> list = new List<String>();
            // Each kept line is trimmed and inner whitespace runs become one space, e.g. "  a   b
            // " gives "a b"; blank lines are skipped.
            Regex m_re = new Regex(@"\s+");
            foreach (String text in tbText.Lines)
            {
                if (!String.IsNullOrWhiteSpace(text))
                {
                    //去掉空格
                    list.Add(m_re.Replace(text.TrimStart().TrimEnd(), " "));
                }
            }
            return list;
        }

        private void tbText_TextChanged(object sender, EventArgs e)
        {
            String[] lines = tbText.Lines.ToArray();
            List<String> list = new List<String>();
            // Saved because assigning Lines resets the caret; restored at the end.
            int selectionStart = tbText.SelectionStart;
            
            int startMyIndex = tbText.GetFirstCharIndexOfCurrentLine();
            int lineNumOfCursor = tbText.GetLineFromCharIndex(startMyIndex);

            if (lines.Length > 0 && lines.Length >= lineNumOfCursor)
            {
                String theResult = String.Empty;
                int countContinousEmptyLines = 0;
                for (int i = 0; i < lines.Length; ++i)
                {
                    // Lines past the 1000th kept one are dropped.
                    if (list.Count < maxLinesCount)
                    {
                        if (String.IsNullOrEmpty(lines[i]))
                        {
                            ++countContinousEmptyLines;
                            theResult = lines[i];
                        }
                        else
                        {
                            theResult = RENNOTIA.Common.MyConvert.ConvertCHTToCHS(lines[i]);
                            int lineLength = RENNOTIA.Common.MyValidata.StrLength(theResult);
                            if (lineLength > maxBytesLengthEachLine)
                            {
                                theResult = RENNOTIA.Common.MyConvert.TruncateExtraChars(theResult, maxBytesLengthEachLine);
                            }
                            countContinousEmptyLines = 0;
                        }
                        // The first empty line after text is kept, the second is dropped and
                        // resets the counter, e.g. "a","","","","b" becomes "a","","","b".
                        if (countContinousEmptyLines <= 1)
                        {
                            list.Add(theResult);
                        }
                        else
                        {
                            countContinousEmptyLines = 0;
                        }
                    }
                }
                // Assigning Lines changes Text and raises TextChanged again, so the handler reruns
                // until the lines stop changing; the example above settles at "a","","b".
                tbText.Lines = list.ToArray();
            }
            tbText.SelectionStart = selectionStart;
        }
    }
}
