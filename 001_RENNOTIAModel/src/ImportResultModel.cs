/*
 * Validates import rows for accounts and promotion groups through the IFormatValidate pair
 * InsertValidate and UpdateValidate. Each InsertValidate checks fields in a fixed order, adds one
 * message to the caller's list at the first failure and returns false, so a call yields at most
 * one message. The account validator also turns its region text into numeric codes through
 * RegionService and appends them to RegionID, which callers can read after validation succeeds.
 * UpdateValidate performs no checks in either class.
 */
using System;
using RENNOTIA.Model;
using System.Collections.Generic;


namespace RENNOTIA.Model
{
    /// <summary>
    /// 导入账户实体（订阅）
    /// </summary>
    public class ModelImpAccountDTO : IFormatValidate
    {
        private List<int> _tempRegion;  
        private RENNOTIA.Common.MyImportValidate _valid = new RENNOTIA.Common.MyImportValidate();     
        #region 构造函数

        public ModelImpAccountDTO()
        { 
            // RegionID starts empty and is only ever appended to, so calling InsertValidate twice
            // on the same instance adds the region codes twice.
            this.RegionID = new List<int>();
            this._tempRegion = new List<int>();
        }
        #endregion

        #region propertys

        /// <summary>
        /// ImportResult defaults to false here, unlike the group entity, whose constructor sets it
        /// to true.
        /// </summary>
        public bool ImportResult { get; set; }
        public string FailedReason { get; set; }
        public string Budget { get; set; }
        public string Regions { get; set; }
        public List<int> RegionID { get; private set; }
        public bool IsSmallAccount { get; set; }

        #endregion 

        #region 方法
        /// <summary>
        /// 验证格式(新增)
        /// </summary>
        /// <param name="errMsg">outPut 错误信息合集</param>
        /// <returns>验证结果</returns>
        public bool InsertValidate(ref List<string> errMsg)
        {
            bool result = true;
            double budgetTemp = 0.0;
            // A null or empty Budget skips the budget checks entirely, so the budget is optional;
            // only a non-empty value must parse and fall in range.
            if (!string.IsNullOrEmpty(this.Budget))
            {
                try
                {
                    budgetTemp = Convert.ToDouble(this.Budget);
                }
                catch
                {
                    errMsg.Add("填写数字以外的字节");
                    return false;
                }

                // The bounds come from CpcConstants, and the same constants are formatted into the
                // message, so the text always matches the limits applied.
                if (   this.Budget != null 
                    && !_valid.MyValueRangeValidate
                        (budgetTemp, 
                        RENNOTIA.BizConst.Constants.CpcConstants.MIN_BUDGET_VALUE, 
                        RENNOTIA.BizConst.Constants.CpcConstants.MAX_BUDGET_VALUE))
                {
                    errMsg.Add(string.Format("预算范围必须在{0}~{1}之间",
                        RENNOTIA.BizConst.Constants.CpcConstants.MIN_BUDGET_VALUE,
                        RENNOTIA.BizConst.Constants.CpcConstants.MAX_BUDGET_VALUE));
                    return false;
                }
            }
            // Regular accounts leave region parsing to RegionService; small accounts use the
            // stricter local parser, which also refuses provinces.
            if (!IsSmallAccount)
            {
                if (!MyRegionValidata(this.Regions))//地域验证
                {
                    errMsg.Add("不在计划投放地区内");
                    return false;
                }
            }
            else//小账户验证是否为省（不允许）
            {
                string inCorrectRegion = string.Empty;
                if (!MySmallAccountRegionValidata(this.Regions, ref inCorrectRegion))
                {
                    // inCorrectRegion stays empty when the text was refused for containing the
                    // province character, so that case falls back to the generic out-of-area
                    // message.
                    if (!string.IsNullOrEmpty(inCorrectRegion))
                    {
                        errMsg.Add("系统不允许添加您填写的省市:" + inCorrectRegion);
                    }
                    else
                    {
                        errMsg.Add("不在计划投放地区内");
                    }
                    return false;
                }
            }
            return result;
        }
        /// <summary>
        /// 验证格式(更新)
        /// </summary>
        /// <param name="errMsg">outPut 错误信息合集</param>
        /// <returns>验证结果</returns>
        public bool UpdateValidate(ref List<string> errMsg)
        {
            return true;
        }

        /// <summary>
        /// Codes go into a local list and are copied into RegionID only when RegionService reports
        /// the input valid, so a failed check adds nothing to RegionID.
        /// </summary>
        private bool MyRegionValidata(string input)
        {
            List<int> result = new List<int>();
            bool isValid = RegionService.MyRegionValidata(ref result, input);
            if (isValid)
            {
                RegionID.AddRange(result);
            }
            return isValid;
        }

        /// <summary>
        /// 验证地域
        /// </summary>
        /// <param name="input">传入地域</param>
        /// <param name="inCorrectRegion">无法转换的字符串</param>
        /// <returns></returns>
        private bool MySmallAccountRegionValidata(string input,ref string inCorrectRegion)
        {
            List<int> result = new List<int>();
            // Any text containing the province character is refused before any parsing, without
            // naming the offending part.
            if (input.Contains("省"))//小账户不允许省
            {
                return false;
            }
            // These two special inputs map straight to fixed codes without any dictionary lookup.
            if (input == "所有地区")
            {
                result.Add(1);
            }
            else if (input.Equals(string.Empty))
            {
                result.Add(35000);
            }
            else
            {
                input = RENNOTIA.Common.MyConvert.ConvertToEn(RENNOTIA.Common.MyConvert.ConvertFullToHalf(input));
                string strCity = string.Empty;
                // A non-empty strCity from ProvinceToCity is reported as the rejected region as it
                // stands; otherwise the returned text is what gets split below.
                input = RegionService.ProvinceToCity(RENNOTIA.Common.MyConvert.ConvertToEn(RENNOTIA.Common.MyConvert.ConvertFullToHalf(input)), ref strCity);
                if (!string.IsNullOrEmpty(strCity))
                {
                    inCorrectRegion = strCity;
                    return false;
                }
                else
                {
                    // Chinese commas and semicolons become ASCII commas, and trailing commas are
                    // dropped before splitting, e.g. "A，B;C," becomes ["A","B","C"]; segments are
                    // not trimmed, so "A, B" yields " B", which must match a key exactly.
                    string[] inArray = input.Replace('，', ',').Replace(';', ',').TrimEnd(',').Split(',');
                    Dictionary<string, List<int>> dicCiyt = RegionService.getProvinceStrCityCodeDic();
                    Dictionary<string, int> dic = RegionService.getRegionsCodeDic();
                    for (int i = 0; i < inArray.Length; i++)
                    {
                        // A name in the province-to-city map expands to its listed city codes; an
                        // empty list means the name stands for itself, and its own code is taken
                        // from the regions map.
                        if (dicCiyt.ContainsKey(inArray[i]))
                        {
                            if (dicCiyt[inArray[i]].Count == 0)
                            {
                                result.Add(dic[inArray[i]]);
                                continue;
                            }
                            else
                            {
                                result.AddRange(dicCiyt[inArray[i]]);
                                continue;
                            }
                        }
                        // A segment found in neither map stops the loop and is reported; codes
                        // gathered so far are dropped, because RegionID is only extended after
                        // every segment passes.
                        if (dic.ContainsKey(inArray[i]))
                        {
                            result.Add(dic[inArray[i]]);
                        }
                        else
                        {
                            inCorrectRegion = inArray[i];
                            return false;
                        }
                    }
                }
            }
            RegionID.AddRange(result);
            return true;
        }
        #endregion 
    }
    /// <summary>
    /// 导入推广组实体(新增)
    /// </summary>
    public class ModelImpGroupDTO : IFormatValidate
    {

        public ModelImpGroupDTO()
        {
            // InsertValidate never changes ImportResult, so it stays true unless a caller sets it.
            this.ImportResult = true;
        }
        #region propertys

        public bool ImportResult { get; set; }
        public string FailedReason { get; set; }
        public string PlanName { get; set; }
        public string GroupName { get; set; }
        public string GroupPrice { get; set; }
        public bool Pause { get; set; }
        public string[] NegativeWords { get; set; }
        public string[] ExactNegativeWords { get; set; }
        #endregion


         RENNOTIA.Common.MyImportValidate _validate = new RENNOTIA.Common.MyImportValidate();//验证类

        #region IFormatValidate 成员

        public bool InsertValidate(ref List<string> errMsg)
        {
            bool result = true;
            // The checks stop at the first failure, so a missing name is reported before any
            // length or price problem.
            if (string.IsNullOrEmpty(this.PlanName))
            {
                errMsg.Add("推广计划未填写");
                return false;
            }
            if (string.IsNullOrEmpty(this.GroupName))
            {
                errMsg.Add("推广组未填写");
                return false;
            }
            // The limits are 36 for plan names and 30 for group names; how length is measured is
            // left to MyLengthValidate.
            if (!_validate.MyLengthValidate(this.PlanName, 36))
            {
                errMsg.Add("推广计划名称超过36字节");
                return false;
            }
            if (!_validate.MyLengthValidate(this.GroupName, 30))
            {
                errMsg.Add("推广组名称超过30字节");
                return false;
            }      
            if (string.IsNullOrEmpty(this.GroupPrice))
            {
                errMsg.Add("未填写推广组出价");
                return false;
            }
            // Decimal places are checked on the raw text before parsing: "1.234" splits into
            // ["1","234"] and fails on three decimals, "1.2.3" gives three parts and fails, while
            // "1." gives an empty second part and passes this step.
            if (this.GroupPrice.Contains("."))//若包含小数点小数后只能有两位
            {
                string[] priceParts = this.GroupPrice.Split('.');
                if (priceParts.Length > 2)
                {
                    errMsg.Add("填写两个以上的小数位");
                    return false;
                }
                if (priceParts[1].Length > 2)
                {
                    errMsg.Add("推广组出价小数点后填写的数字多于两位");
                    return false;
                }
            }
            double price = 0.0;
            try
            {
                // Parsing comes after the decimal check, so text such as "1.2a" passes the split
                // test but fails here.
                price = Convert.ToDouble(this.GroupPrice);
            }
            catch
            {
                errMsg.Add("推广组出价填写了数字和小数点以外的字节");
                return false;
            }

            // The accepted range is 0.01 to 999.99, so a price of 0 or 1000 is rejected.
            if (!this._validate.MyValueRangeValidate(price, 0.01,999.99))
            {
                errMsg.Add("999.99元<推广组出价、或者推广组出价<=0元");
                return false;
            }
            return result;
        }

        /// <summary>
        /// Update rows are not validated; the method always returns true and leaves errMsg
        /// untouched.
        /// </summary>
        public bool UpdateValidate(ref List<string> errMsg)
        {
            return true;
        }

        #endregion 
    } 
}
