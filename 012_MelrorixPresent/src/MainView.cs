/*
 * Sets which menu items, tabs and advanced edit commands are enabled, based on the current tab
 * name or the type of the selected item. Each method is a switch that maps a tab name or a
 * MelrorixEnum.ItemType to enabled flags. Values the switches do not list leave the controls as
 * they were. The exception is TabAvilableControl, which first enables every tab.
 */
using Melrorix.MyControl;
using System.Windows.Forms;
using RENNOTIA.Model.Common;
using Melrorix.Language;
using RENNOTIA.Model;

namespace Melrorix.Present
{
    public class MainView
    {
        public void ItemMenuControl(string tabName, Melrorix.MyControl.MyControl.FormMenu menu)
        {
        }

        public void ItemMenuControl(string tabName, ref ToolStripMenuItem planItem, ref ToolStripMenuItem groupItem, ref ToolStripMenuItem keyItem, ref ToolStripMenuItem ideaItem)
        {
            // A matching tab name enables exactly one of the four menu items; for example,
            // "tabPage_group" enables only groupItem. Any other name leaves all four unchanged.
            switch (tabName)
            {
                case "tabPage_plan":
                    planItem.Enabled = true;
                    groupItem.Enabled = false;
                    keyItem.Enabled = false;
                    ideaItem.Enabled = false;
                    break;
                case "tabPage_group":
                    planItem.Enabled = false;
                    groupItem.Enabled = true;
                    keyItem.Enabled = false;
                    ideaItem.Enabled = false;
                    break;
                case "tabPage_key":
                    planItem.Enabled = false;
                    groupItem.Enabled = false;
                    keyItem.Enabled = true;
                    ideaItem.Enabled = false;
                    break;
                case "tabPage_idea":
                    planItem.Enabled = false;
                    groupItem.Enabled = false;
                    keyItem.Enabled = false;
                    ideaItem.Enabled = true;
                    break;
            }

        }

        /// <summary>
        /// 根据选择类型Account,TabPage是否可用
        /// </summary>
        /// <param name="selectedItemType"></param>
        /// <param name="tabPlan"></param>
        /// <param name="tabGroup"></param>
        /// <param name="tabKey"></param>
        /// <param name="tabIdea"></param>
        public void TabAvilableControl(MelrorixEnum.ItemType selectedItemType, ref TabPage tabPlan, ref TabPage tabGroup, ref TabPage tabKey, ref TabPage tabIdea, ref TabPage tabAccount)
        {
            // The tabs are handled through the Control base type; the ref parameters are only read
            // and are never reassigned.
            Control a = tabAccount;
            Control p = tabPlan;
            Control g = tabGroup;
            Control k = tabKey;
            Control i = tabIdea;

            // All five tabs are enabled first, so every call starts from the same state and the
            // switch below only disables tabs.
            a.Enabled = true;
            p.Enabled = true;
            g.Enabled = true;
            i.Enabled = true;
            k.Enabled = true;
            // Deeper selections disable more levels above them. Plan disables Account; Group
            // disables Account and Plan; Keyword or Idea disables Account, Plan and Group. The Key
            // and Idea tabs stay enabled in every case.
            switch (selectedItemType)
            {
                case MelrorixEnum.ItemType.EPlanObject:
                    a.Enabled = false;
                    break;
                case MelrorixEnum.ItemType.EGroupObject:
                    a.Enabled = false;
                    p.Enabled = false;
                    break;
                case MelrorixEnum.ItemType.EKeywordObject:
                case MelrorixEnum.ItemType.EIdeaObject:
                    a.Enabled = false;
                    p.Enabled = false;
                    g.Enabled = false;
                    break;                
                default:
                    break;
            }
        }

        /// <summary>
        /// 根据选择的类型设置替换变化
        /// </summary>
        /// <param name="selectedItemType"></param>
        /// <param name="menu"></param>
        public void AdvancedEditControl(MelrorixEnum.ItemType selectedItemType, ref Melrorix.MyControl.MyControl.FormMenu menu)
        {
            // Word replace, trim/insert and URL edits are enabled only for ideas and keywords, and
            // price edits only for ideas. Account, plan and group disable all four, and any other
            // type leaves the menu unchanged.
            switch (selectedItemType)
            {
                case MelrorixEnum.ItemType.EAccountObject:
                    menu.EditWordReplaceEnable = false;
                    menu.EditTrimInsertEnable = false;
                    menu.EditURLModifyEnable = false;
                    menu.EditPriceModifyEnable = false;
                    break;
                case MelrorixEnum.ItemType.EPlanObject:
                    menu.EditWordReplaceEnable = false;
                    menu.EditTrimInsertEnable = false;
                    menu.EditURLModifyEnable = false;
                    menu.EditPriceModifyEnable = false;
                    break;
                case MelrorixEnum.ItemType.EGroupObject:
                    menu.EditWordReplaceEnable = false;
                    menu.EditTrimInsertEnable = false;
                    menu.EditURLModifyEnable = false;
                    menu.EditPriceModifyEnable = false;
                    break;
                case MelrorixEnum.ItemType.EIdeaObject:
                    menu.EditWordReplaceEnable = true;
                    menu.EditTrimInsertEnable = true;
                    menu.EditURLModifyEnable = true;
                    menu.EditPriceModifyEnable = true;
                    break;
                case MelrorixEnum.ItemType.EKeywordObject:
                    menu.EditWordReplaceEnable = true;
                    menu.EditTrimInsertEnable = true;
                    menu.EditURLModifyEnable = true;
                    menu.EditPriceModifyEnable = false;
                    break;                
            }
        }
    }
}
