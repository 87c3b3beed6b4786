/*
 * Builds a URL text filter from a multi-line text box, with one search value per non-blank line,
 * for image, sub-chain, creative and keyword URL columns. GetFilter normalises the lines, takes
 * the chosen sign or defaults to Like, and hands off to SetFilter. SetFilter picks the filter
 * class and its extra factor list from SearchType and ColumnName. GetSearchSigns and
 * GetSearchSignDescriptions list four signs and their labels in the same order. The text is saved
 * and restored unchanged through GetContent and AfterCreateControl.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl.Filter
{
    public class UrlTextFilterProvider : FilterProvider
    {
        public override string GetContent()
        {
            UrlTextFilterControl currentControl = (UrlTextFilterControl)control;
            // Saves the raw text box contents, line breaks and spacing included; normalisation
            // happens only in GetFilter.
            return currentControl.tbText.Text;
        }

        public override BaseFilter GetFilter()
        {
            BaseFilter filter = null;

            List<string> values = new List<string>();

            SearchSign search = SearchSign.Like;
            string sign = "包含";
            // A selectSearchSignIndex of -1 means no sign was chosen, so Like with the label 包含 is
            // used. That is the same pair that comes first in the two sign lists.
            if (selectSearchSignIndex != -1)
            {
                search = GetSelectSearchSign();
                sign = GetSelectSearchSignDescription();
            }

            UrlTextFilterControl currentControl = (UrlTextFilterControl)control;
            Regex regex = new Regex("\\s+");
            foreach (string line in currentControl.tbText.Lines)
            {
                // A line of only spaces is skipped like an empty line.
                if (!string.IsNullOrWhiteSpace(line))
                {
                    // Passing an empty char array to TrimStart and TrimEnd trims white space, and
                    // the regex then collapses each inner run of white space to one space. For
                    // example, "  a   b  " becomes "a b".
                    values.Add(regex.Replace(line.TrimStart(new char[0]).TrimEnd(new char[0]), " "));
                }
            }

            // No usable line gives a NoneFilter. Otherwise a null from SetFilter is returned as
            // is, without show text.
            if (values.Count <= 0)
            {
                filter = new NoneFilter();
            }
            else
            {
                filter = SetFilter(values, search);
            }

            if (filter != null)
            {
                filter.FilterShowText = FieldDescription + " " + sign + " " + string.Join(",", values.ToArray());
            }

            return filter;
        }

        public override BaseFilter GetFilter(EMAdvanceSearchType searchType)
        {
            // Only the parameterless GetFilter is supported; it reads SearchType directly.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Chooses by the provider's SearchType, not by an argument. Any search type or column not
        /// matched leaves the result null.
        /// </summary>
        private BaseFilter SetFilter(List<string> values, SearchSign search)
        {
            BaseFilter filter = null;
            List<string> factorList = new List<string>();
            switch (this.SearchType)
            {
                case EMAdvanceSearchType.图片:
                case EMAdvanceSearchType.创意_图片:

                    // For these image types the factor list holds the column's slot: "0" for
                    // C_PicUrl, and "1" and "2" for the two activity pictures.
                    switch (ColumnName)
                    {
                        case "C_PicUrl":
                            filter = new PicUrlFilter(values, search, new List<string>() { "0" }, this.SearchType);
                            break;
                        case "C_Activity1PicUrl":
                            filter = new PicUrlFilter(values, search, new List<string>() { "1" }, this.SearchType);
                            break;
                        case "C_Activity2PicUrl":
                            filter = new PicUrlFilter(values, search, new List<string>() { "2" }, this.SearchType);
                            break;
                    }

                    break;
                case EMAdvanceSearchType.锚文本图片:
                    switch (ColumnName)
                    {
                        case "C_PicUrl":
                            // Under 锚文本图片 a null factor list is passed for C_PicUrl.
                            filter = new PicUrlFilter(values, search, null, this.SearchType);
                            break;
                    }

                    break;
                case EMAdvanceSearchType.文章_图片:
                    switch (ColumnName)
                    {
                        // The three article picture columns map to factors "0" to "2".
                        case "C_Pic1Url":
                            filter = new PicUrlFilter(values, search, new List<string>() { "0" }, this.SearchType);
                            break;
                        case "C_Pic2Url":
                            filter = new PicUrlFilter(values, search, new List<string>() { "1" }, this.SearchType);
                            break;
                        case "C_Pic3Url":
                            filter = new PicUrlFilter(values, search, new List<string>() { "2" }, this.SearchType);
                            break;
                    }

                    break;
                case EMAdvanceSearchType.组推广内容:
                    switch (ColumnName)
                    {
                        // Each sub-chain column's number becomes its factor, from "1" for
                        // C_Subchain1Url to "5" for C_Subchain5Url. factorList is created on every
                        // call, so it holds exactly one entry. The second sign, 包含, is fixed
                        // whatever sign was chosen.
                        case "C_Subchain1Url":
                            factorList.Add("1");
                            filter = new SubchainUrlFilter(values, search, factorList, SearchSign.包含, this.SearchType);
                            break;
                        case "C_Subchain2Url":
                            factorList.Add("2");
                            filter = new SubchainUrlFilter(values, search, factorList, SearchSign.包含, this.SearchType);
                            break;
                        case "C_Subchain3Url":
                            factorList.Add("3");
                            filter = new SubchainUrlFilter(values, search, factorList, SearchSign.包含, this.SearchType);
                            break;
                        case "C_Subchain4Url":
                            factorList.Add("4");
                            filter = new SubchainUrlFilter(values, search, factorList, SearchSign.包含, this.SearchType);
                            break;
                        case "C_Subchain5Url":
                            factorList.Add("5");
                            filter = new SubchainUrlFilter(values, search, factorList, SearchSign.包含, this.SearchType);
                            break;
                        case "C_PicUrl":
                            filter = new PicUrlFilter(values, search, null, this.SearchType);
                            break;
                    }

                    break;
                case EMAdvanceSearchType.创意:
                    switch (ColumnName)
                    {
                        case "C_VisitUrl":
                        case "C_ShowUrl":
                        case "C_MobileVisitUrl":
                        case "C_MobileShowUrl":
                            // The column name without its "C_" prefix names the filter, so
                            // "C_VisitUrl" becomes "VisitUrl". The keyword list case below passes
                            // FieldName instead.
                            filter = new NameFilter(ColumnName.Replace("C_", ""), search, values, EMAdvanceSearchType.创意);
                            break;
                    }

                    break;

                case EMAdvanceSearchType.关键词列表:
                    switch (ColumnName)
                    {
                        case "C_destinationUrl":
                        case "C_MobileVisitUrl":
                            filter = new NameFilter(FieldName, search, values, EMAdvanceSearchType.关键词列表);
                            break;
                    }

                    break;
            }

            return filter;
        }

        public override List<string> GetSearchSignDescriptions()
        {
            // Labels are in the same order as the signs in GetSearchSigns: 包含 with Like, 等于 with
            // IsEqual, 不包含 with NotLike, and 不等于 with NotEqual.
            return new List<string>() { "包含", "等于", "不包含", "不等于" };
        }

        protected override void AfterCreateControl()
        {
            if (string.IsNullOrEmpty(content))
            {
                return;
            }

            UrlTextFilterControl currentControl = (UrlTextFilterControl)control;
            currentControl.tbText.Text = content;
        }

        protected override System.Windows.Forms.Control CreateControl()
        {
            return new UrlTextFilterControl();
        }

        protected override List<RENNOTIA.Model.SearchSign> GetSearchSigns()
        {
            return new List<SearchSign>() { SearchSign.Like, SearchSign.IsEqual, SearchSign.NotLike, SearchSign.NotEqual };
        }
    }
}
