using System;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 账户表字段枚举
    /// </summary>
    public enum EAccount
    {
        /// <summary>
        /// 客户端唯一标识
        /// </summary>
        Accountuuid,
        /// <summary>
        /// 账户SID
        /// </summary>
        AccountSID,
        /// <summary>
        /// 账户ID
        /// </summary>
        AccountID,
        /// <summary>
        /// 本地状态
        /// </summary>
        LocalState,
        /// <summary>
        /// 预算修改
        /// </summary>
        BudgetTag,
        /// <summary>
        /// 地域修改
        /// </summary>
        RegionsTag,
        /// <summary>
        /// 否IP修改
        /// </summary>
        ExcludeIpsTag,
        /// <summary>
        /// 1.是否有数据在其它PC修改
        /// </summary>
        Tag,
        /// <summary>
        /// 账户类型
        /// </summary>
        Type,
        /// <summary>
        /// 账户名
        /// </summary>
        AccountName,
        /// <summary>
        /// 星级
        /// </summary>
        StarLevel,
        /// <summary>
        /// 账户余额
        /// </summary>
        Balance,
        /// <summary>
        /// 累积花费
        /// </summary>
        TotalCost,
        /// <summary>
        /// 账户充值额度
        /// </summary>
        TotalPay,
        /// <summary>
        /// 账户预算
        /// </summary>
        Budget,
        /// <summary>
        /// 账户地域
        /// </summary>
        Regions,
        /// <summary>
        /// 门店投放
        /// </summary>
        Stores,
        /// <summary>
        /// 账户IP否投Url列表
        /// </summary>
        ExcludeIps,
        /// <summary>
        /// 网址
        /// </summary>
        domains,
        /// <summary>
        /// 创建时间
        /// </summary>
        CreateTime,
        /// <summary>
        /// 最后更新时间
        /// </summary>
        UpdateTime,
        /// <summary>
        /// 点击价格修改次数
        /// </summary>
        DailyPriceModTimes,
        /// <summary>
        /// 备份1.tag
        /// </summary>
        TagBackup,
        /// <summary>
        /// 备份1.预算
        /// </summary>
        BudgetBackup,
        /// <summary>
        /// 备份1.地域
        /// </summary>
        RegionsBackup,
        /// <summary>
        /// 备份1.排除IP
        /// </summary>
        ExcludeIpsBackup,
        /// <summary>
        /// 账户消费
        /// </summary>
        RCost,
        /// <summary>
        /// 账户CPC
        /// </summary>
        RCpc,
        /// <summary>
        /// 账户点击
        /// </summary>
        RClick,
        /// <summary>
        /// 账户点击率
        /// </summary>
        RCtr,
        /// <summary>
        /// 展现次数
        /// </summary>
        RImpression,
        /// <summary>
        /// 平均排名
        /// </summary>
        RAvgRank,
        /// <summary>
        /// 关键词数
        /// </summary>
        RKeyCount,
        /// <summary>
        /// 转换次数
        /// </summary>
        RTs,
        /// <summary>
        /// 开始日期
        /// </summary>
        RBeginDate,
        /// <summary>
        /// 结束日期
        /// </summary>
        REndDate,
        /// <summary>
        /// 设备
        /// </summary>
        RDevice,
        /// <summary>
        /// 商户
        /// </summary>
        Company,
        /// <summary>
        /// 账户类型
        /// </summary>
        SmallAccount,
        /// <summary>
        /// 今日消费
        /// </summary>
        CostCurrent,
        /// <summary>
        /// 昨日消费
        /// </summary>
        CostYestoday,
        /// <summary>
        /// 前日消费
        /// </summary>
        CostBeforeYesterday,
        /// <summary>
        /// 更新消费时间
        /// </summary>
        CostUpdateTime,
        /// <summary>
        /// 账户报表查询时间段类型
        /// </summary>
        ReportDateType,
        /// <summary>
        /// 今日消费占前日百分比
        /// </summary>
        CostToday2Before,
        /// <summary>
        /// 昨日消费占前日百分比
        /// </summary>
        CostYesterday2Before,
        /// <summary>
        /// 今日点击占前日百分比
        /// </summary>
        ClickToday2Before,
        /// <summary>
        /// 昨日点击占前日百分比
        /// </summary>
        ClickYesterday2Before,
        /// <summary>
        /// 消费图表X轴
        /// </summary>
        XAxisCost,
        /// <summary>
        /// 消费图表Y轴
        /// </summary>
        YAxisCost,
        /// <summary>
        /// 点击图表X轴
        /// </summary>
        XAxisClick,
        /// <summary>
        /// 点击图表Y轴
        /// </summary>
        YAxisClick
    }
}
