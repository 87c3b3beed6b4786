using System.Collections.Generic;
using RENNOTIA.BizConst.utils.charprocess;
using RENNOTIA.BizConst.Validator.Businessvalidator;
using RENNOTIA.BizConstants.validator.businessvalidator;
using Xunit;

namespace Melrorix.Tests.BizConst
{
    public class ValidatorTests
    {
        [Fact]
        public void PlanName_ValidPasses_TooLongFailsInItsCodeGroup()
        {
            var codes = new HashSet<int>();
            Assert.True(CpcPlanValidator.validateCpcPlanName("春季推广计划", codes));
            Assert.False(CpcPlanValidator.validateCpcPlanName(new string('计', 19), codes = new HashSet<int>()));
            Assert.Single(codes);
            Assert.Equal(20, new List<int>(codes)[0] / 100);
        }

        [Fact]
        public void ValidateRequiresANewEmptyCodeSet()
        {
            Assert.Throws<System.ArgumentException>(() => CpcGrpValidator.validateCpcGrpName("a", new HashSet<int> { 1 }));
        }

        [Fact]
        public void PriceBudgetAndMobileRate_Ranges()
        {
            Assert.True(CpcGrpValidator.validateCpcGrpMaxPrice("999.99", new HashSet<int>()));
            Assert.False(CpcGrpValidator.validateCpcGrpMaxPrice("abc", new HashSet<int>()));
            Assert.False(CpcGrpValidator.validateCpcGrpMaxPrice(1000, new HashSet<int>()));
            Assert.True(CpcPlanValidator.validateCpcPlanBudget(0, new HashSet<int>()));
            Assert.False(CpcPlanValidator.validateCpcPlanBudget(49, new HashSet<int>()));
            Assert.False(CpcPlanValidator.validateCpcPlanMobilePriceRate(10.5, new HashSet<int>()));
        }

        [Fact]
        public void ChangeFilters_AreIdempotentAndDropWhatCannotBeTyped()
        {
            string key = CpcValidator.changeCpcKey("ＡＢＣ\r\n鞋");
            Assert.Equal("ABC鞋", key);
            Assert.Equal(key, CpcValidator.changeCpcKey(key));
            Assert.Equal("http://a.com/x", CpcExtraIdeaValidator.changeExtraIdeaChainUrl("http://a.com /x"));
            Assert.Equal(new List<int> { 3, 2 }, CpcValidator.isDuplicate(new[] { "a", "b", "A", "a" }));
        }

        [Fact]
        public void Urls_LookupFormAndMainDomain()
        {
            Assert.Equal("http://例子.com/a?b=1", BizUrlUtils.validateDomain("HTTP://xn--fsqu00a.COM/a?b=1"));
            Assert.Null(BizUrlUtils.validateDomain("not a url"));
            Assert.Equal("例子.com/a", BizUrlUtils.validateDomainLeftTrim("https://例子.com/a"));
            Assert.Equal("www.a.com", BizUrlUtils.getMainDomain("http://www.a.com:8080/x"));
            Assert.False(CpcIdeaValidator.validateCpcIdeaShowUrl("www.a-very-long-display-address-example.com", new HashSet<int>()));
        }
    }
}
