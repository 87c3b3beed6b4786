/*
 * Names comparison kinds as explicit integers from 0 to 94, and several names are aliases that
 * share another member's value. No member holds 15, 25, 27, 28, 52, 66 or 77, the positions the
 * aliases take, so casting those numbers gives an unnamed value. For a shared value, which name
 * ToString or Enum.GetName returns is not defined, so only comparisons by value are dependable.
 */
namespace RENNOTIA.Model
{
    /// <summary>
    /// 查询条件标志
    /// </summary>
    public enum SearchSign
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 等于
        /// </summary>
        Equal = 1,
        /// <summary>
        /// 不等于 (the query builders build it as "!=", as NotEqual)
        /// </summary>
        Contain = 2,
        /// <summary>
        /// 类似
        /// </summary>
        Like = 3,
        /// <summary>
        /// 不类似
        /// </summary>
        NotLike = 4,
        /// <summary>
        /// 大于
        /// </summary>
        Greater = 5,
        /// <summary>
        /// 小于
        /// </summary>
        Lesser = 6,
        /// <summary>
        /// 大于等于
        /// </summary>
        GreaterEqual = 7,
        /// <summary>
        /// 小于等于
        /// </summary>
        LesserEqual = 8,
        /// <summary>
        /// 范围
        /// </summary>
        BetweenAnd = 9,
        /// <summary>
        /// 不等于
        /// </summary>
        UnEqual = 10,
        /// <summary>
        /// 不包含
        /// </summary>
        NotContain = 11,
        /// <summary>
        /// 开头为
        /// </summary>
        StartWith = 12,
        /// <summary>
        /// 结尾为
        /// </summary>
        EndWith = 13,
        /// <summary>
        /// NotEqual is 14, distinct from Contain 2, UnEqual 10, NotEquals 39 and the other
        /// not-equal spellings.
        /// </summary>
        NotEqual = 14,
        /// <summary>
        /// Aliases such as GreaterThan and MoreThan equal Greater, 5, and compare equal to it.
        /// </summary>
        GreaterThan = Greater,
        LessThan = 16,
        GreaterThanOrEqual = 17,
        LessThanOrEqual = 18,
        Between = 19,
        In = 20,
        NotIn = 21,
        Childs = 22,
        LeftLike = 23,
        RightLike = 24,
        MoreThan = Greater,
        NotMoreThan = 26,
        MoreThanOrEqual = GreaterEqual,
        /// <summary>
        /// NotMoreThanOrEqual takes the value of LessEqual, 63, which is declared further down; C#
        /// resolves this forward reference, and the value is not LesserEqual's 8.
        /// </summary>
        NotMoreThanOrEqual = LessEqual,
        Expression = 29,
        Contains = 30,
        LessOrEqual = 31,
        Ciphertext = 32,
        BitXor = 33,
        IN = 34,
        LargeEqual = 35,
        NULL = 36,
        NotLargeEqual = 37,
        EqualsIn = 38,
        NotEquals = 39,
        EqualsNotIn = 40,
        等于 = 41,
        EQUAL = 42,
        Include = 43,
        NotInclude = 44,
        NoEqual = 45,
        Unequal = 46,
        Equality = 47,
        BelongTo = 48,
        StartAndEnd = 49,
        EqualsLen = 50,
        LessThanLen = 51,
        /// <summary>
        /// IsEqual is Equal, 1, while EQUAL 42, Equality 47, EQ 85 and 等于 41 each have a value of
        /// their own.
        /// </summary>
        IsEqual = Equal,
        NotIn2 = 53,
        EqualNot = 54,
        NotContains = 55,
        NotContainsNot = 56,
        NotContainsNotContains = 57,
        EqualLeft = 58,
        NotEqualLeft = 59,
        NotLikeForZhitou = 60,
        LikeForZhitou = 61,
        Less = 62,
        LessEqual = 63,
        Including = 64,
        NotEqualTo = 65,
        Different = NotEqual,
        小于等于 = 67,
        大于等于 = 68,
        范围 = 69,
        包含 = 70,
        文本包含 = 71,
        不包含 = 72,
        文本不等于 = 73,
        区间 = 74,
        大于 = 75,
        小于 = 76,
        /// <summary>
        /// Range is Between, 19, not BetweenAnd 9, BETWEEN 88 or between 91.
        /// </summary>
        Range = Between,
        列表包含 = 78,
        不等于 = 79,
        GreaterThen = 80,
        NoLessThen = 81,
        NoMoreThen = 82,
        LessThen = 83,
        Accurate = 84,
        EQ = 85,
        Unlike = 86,
        NotEQ = 87,
        BETWEEN = 88,
        GREATER_EQUAL = 89,
        LESS_EQUAL = 90,
        between = 91,
        moreThan = 92,
        lessThan = 93,
        ANYIN = 94
    }
}
