/*
 * Makes a new plan from an existing one by cloning it, giving it a new identity, and replacing its
 * negative word lists with one empty entry each.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RENNOTIA.Model;

using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum;

using System.Text.RegularExpressions;
using System.Reflection;

namespace RENNOTIA.Bll.ModelService
{
    public partial class PlanValue
    {
        public static void CopyWithNoNegativeWords(MPlan originPlan, ref MPlan newModel)
        {
            // Whatever the caller passed in through ref is discarded and replaced by the clone.
            newModel = Clone(originPlan);
            //修正属性为新建
            newModel.CpcPlanId = 0;
            newModel.Planuuid = BPlan.NewUUID(BUser.CurrentDBKey);

            newModel.NegativeWords = new string[] { "" };
            // The backup refers to the same array instance as the live list, not a separate copy.
            newModel.NegativeWordsBackup = newModel.NegativeWords;
            newModel.ExactNegativeWords = new string[] { "" };
            newModel.ExactNegativeWordsBackup = newModel.ExactNegativeWords;
        }
    }
}
