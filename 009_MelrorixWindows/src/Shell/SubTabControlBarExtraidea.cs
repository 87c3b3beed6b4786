using System.Collections.Generic;
using Melrorix.MyControl.MyControl;

namespace Melrorix.MyControl
{
    /// <summary>
    /// 附加创意下的二级tab：皇冠样式、计算机/移动皇冠通用词、计算机/移动皇冠列表。
    /// </summary>
    public class SubTabControlBarExtraidea : SubTabControlBar
    {
        public SubTabControlBarExtraidea()
            : base(TabItem.extraIdea, TabItem.PCCrownCommonKey, TabItem.MobileCrownCommonKey, TabItem.PCCrownList, TabItem.MobileCrownList)
        {
        }

        /// <summary>
        /// 可显示的皇冠通用词tab；null 表示全部显示
        /// </summary>
        public List<TabItem> TabListForCrownCommonKey { get; set; }

        /// <summary>
        /// 可显示的皇冠列表tab；null 表示全部显示
        /// </summary>
        public List<TabItem> TabListForCrownList { get; set; }

        /// <summary>
        /// 按两个列表显示或隐藏tab
        /// </summary>
        public void UpdateTabVisibles()
        {
            Buttons[TabItem.PCCrownCommonKey].Visible = TabListForCrownCommonKey == null || TabListForCrownCommonKey.Contains(TabItem.PCCrownCommonKey);
            Buttons[TabItem.MobileCrownCommonKey].Visible = TabListForCrownCommonKey == null || TabListForCrownCommonKey.Contains(TabItem.MobileCrownCommonKey);
            Buttons[TabItem.PCCrownList].Visible = TabListForCrownList == null || TabListForCrownList.Contains(TabItem.PCCrownList);
            Buttons[TabItem.MobileCrownList].Visible = TabListForCrownList == null || TabListForCrownList.Contains(TabItem.MobileCrownList);
        }
    }
}
