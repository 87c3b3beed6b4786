/*
 * Holds static UI helpers: a tree-node image toggle that keeps descendants and ancestors
 * consistent, lookups from flags or codes to display strings, a fixed list of time-range choices
 * and a flat button style. DoTreeView is the entry point for the tree logic: it flips the clicked
 * node, then calls ChangeStatus, which pushes the new state down through ChangeChildNode and up
 * through ChangeParentNode. The tree methods work only with ImageIndex values 0, 1 and 2. A click
 * toggles between 0 and 2, and 1 marks a parent whose children are not all alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Model;
using Melrorix.Language;
using RENNOTIA.Bll;
using System.Drawing;

namespace Melrorix.Windows
{
    public class CommonMethod
    {
        /// <summary>
        /// 点击树形导航，切换树形导航图片及子导航图片
        /// </summary>
        /// <param name="node"></param>
        public static void DoTreeView(TreeNode node)
        {
            // A null node is ignored. Index 0 becomes 2, and any other index, including the mixed
            // value 1, becomes 0, so clicking a mixed node resets it. Both indexes are set so the
            // node shows the same image whether or not it is selected.
            if (node != null)
            {
                //选中单元
                if (node.ImageIndex == 0)
                {
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 2;
                }
                else
                {
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                }
                //判断子导航及父导航的图片
                ChangeStatus(node);
            }
        }

        /// <summary>
        /// Children are updated before ancestors. ChangeParentNode reads only the node's siblings,
        /// so each ancestor ends at 0 or 2 when all its children match that value, and at 1
        /// otherwise.
        /// </summary>
        public static void ChangeStatus(TreeNode node)
        {
            ChangeChildNode(node);
            ChangeParentNode(node);
        }

        /// <summary>
        /// 点击父节点后 改变 子节点图片
        /// </summary>
        /// <param name="node"></param>
        public static void ChangeChildNode(TreeNode node)
        {
            // Copies a 0 or 2 ImageIndex to every child and recurses, so a whole subtree follows
            // one click. A node at 1 leaves its children's indexes as they are, though the
            // recursion still runs through them. Only ImageIndex is set here, not
            // SelectedImageIndex.
            if (node.Nodes.Count > 0)
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    if (node.ImageIndex == 2)
                    {
                        node.Nodes[i].ImageIndex = 2;
                    }
                    else if (node.ImageIndex == 0)
                    {
                        node.Nodes[i].ImageIndex = 0;
                    }

                    ChangeChildNode(node.Nodes[i]);
                }
            }
        }

        /// <summary>
        /// 改变 父节点图片
        /// </summary>
        /// <param name="node"></param>
        public static void ChangeParentNode(TreeNode node)
        {
            if (node.Parent != null)
            {
                // Scans the parent's children for one that differs from this node's state.
                // Example: the node is 0 and the siblings are 0, 0, 2; the 2 breaks the loop, so
                // the parent gets 1. If all were 0, the loop runs to the end, i equals Count, and
                // the parent gets 0.
                if (node.ImageIndex == 0)
                {
                    int i = 0;
                    for (i = 0; i < node.Parent.Nodes.Count; i++)
                    {
                        if (node.Parent.Nodes[i].ImageIndex != 0)
                        {
                            node.Parent.ImageIndex = 1;
                            break;
                        }
                    }
                    if (i >= node.Parent.Nodes.Count)
                    {
                        node.Parent.ImageIndex = 0;
                    }
                }
                else
                {
                    // Any index other than 0 lands here, and the same scan runs against 2: a child
                    // that is not at 2 makes the parent 1, and all children at 2 make it 2.
                    int i = 0;
                    for (i = 0; i < node.Parent.Nodes.Count; i++)
                    {
                        if (node.Parent.Nodes[i].ImageIndex != 2)
                        {
                            node.Parent.ImageIndex = 1;
                            break;
                        }
                    }
                    if (i >= node.Parent.Nodes.Count)
                    {
                        node.Parent.ImageIndex = 2;
                    }
                }
                // Repeats one level up, so the change reaches the root.
                ChangeParentNode(node.Parent);
            }
        }

        /// <summary>
        /// false maps to the enabled label and true to the paused label.
        /// </summary>
        public static string GetPauseValue(bool bl)
        {
            if (bl == false)
                return "启用";
            return "暂停";
        }

        /// <summary>
        /// 关键词启用暂缓状态
        /// </summary>
        public static string GetKeywordPauseValue(bool aPause)
        {
            // Same mapping as GetPauseValue, but the two strings come from AppSetting.
            if (aPause == false)
            {
                return AppSetting.KeywordPauseFalseString;
            }
            return AppSetting.KeywordPauseTrueString;
        }

        /// <summary>
        /// Any unlisted language falls back to the Simplified Chinese name.
        /// </summary>
        public static string GetLanguage(LanguageType type)
        {
            switch (type)
            {
                case LanguageType.zh_CHS:
                    return "简体中文";
                case LanguageType.en_US:
                    return "English";
                default:
                    return "简体中文";
            }
        }

        /// <summary>
        /// Only 11 and 12 have labels; any other status gives an empty string.
        /// </summary>
        public static string GetStatusPlanToString(int status)
        {
            switch (status)
            {
                case 11:
                    return "正常";
                case 12:
                    return "暂停";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 获取时间
        /// </summary>
        public static List<MyItem> GetTime()
        {
            // The Value codes are not in display order (2, 3, 7, 4, 5, 6), so callers must match
            // on Value, not on list position.
            return new List<MyItem>
                {
                    new MyItem
                    {
                        Value = 2,
                        Text = "昨日"
                    },
                    new MyItem
                    {
                        Value = 3,
                        Text = "最近7天"
                    },
                    new MyItem
                    {
                        Value = 7,
                        Text = "上周"
                    },
                    new MyItem
                    {
                        Value = 4,
                        Text = "本月"
                    },
                    new MyItem
                    {
                        Value = 5,
                        Text = "上月"
                    },
                    new MyItem
                    {
                        Value = 6,
                        Text = "自定义"
                    }
                };
        }

        /// <summary>
        /// Gives the button a flat, borderless, transparent look, with its text before its image
        /// and a 12-pixel font.
        /// </summary>
        public static void SetButtonStyle(Button but)
        {
            but.BackColor = Color.Transparent;
            but.FlatAppearance.BorderSize = 0;
            but.FlatStyle = FlatStyle.Flat;
            but.TextImageRelation = TextImageRelation.TextBeforeImage;
            but.Font = new Font("宋体", 12, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
        }
    }
}
