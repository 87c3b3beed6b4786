/*
 * Builds a two-level tree of search filter nodes, tracks which node is current, and publishes that
 * node's SearchConType to MelrorixContext. When the view loads, the config path is set first and
 * the tree is then rebuilt, with saved user templates read from a JSON file under
 * LocalApplicationData into the custom node. Tree clicks go through SelectedItemChanged, which
 * either applies a saved template through MyApplication or clears it through BAccount, and then
 * raises OnFilterTemplateChanged. Callers outside the view can move the current node by type
 * through SetFilterTemplateByConType, or only look a node up through GetTreeNodeByConType.
 */
using System;
using System.Linq;

using System.Windows;
using Melrorix.StartUp.Models;
using Caliburn.Micro;
using Melrorix.Windows.MyControl;
using System.IO;
using RENNOTIA.Common;
using Melrorix.Windows.MyControl.Filter;
using RENNOTIA.Bll;
using Melrorix.StartUp.Interfaces;
using Melrorix.Windows;

namespace Melrorix.StartUp.Views.Search
{
    public class FilterTemplateViewModel : BaseViewModel, ISingleInstance, IFilterTemplate
    {
        #region Field

        private IEventAggregator _eventAggregator;


        /// <summary>
        /// Both paths stay empty until LoadConfig runs in OnViewLoaded, and
        /// RefreshCustomFilterNodes reads pathConfig, so it depends on that having happened.
        /// </summary>
        string pathConfig = string.Empty;
        string pathRalveDor = string.Empty;

        //预定义筛选条件
        FilterTemplateNode noFilterTreeNode = new FilterTemplateNode("全部物料") { SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.全部物料 };

        //用户自定义的筛选条件
        FilterTemplateNode customFilterNode;

        /// <summary>
        /// Raised only by SelectedItemChanged, after a leaf node has been handled; changes made
        /// through SetFilterTemplateByConType do not raise it.
        /// </summary>
        public event EventHandler OnFilterTemplateChanged;

        #endregion

        #region Constructor

        public FilterTemplateViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            this.Templates = new BindableCollection<FilterTemplateNode>();
            // Until RefreshFilterTemplateTree runs, customFilterNode points at the shared 全部物料
            // node, which is itself never added to Templates.
            this.customFilterNode = noFilterTreeNode;
        }

        #endregion

        #region Public Properties

        public BindableCollection<FilterTemplateNode> Templates { get; set; }

        /// <summary>
        /// Backing field; several methods assign it directly, which skips the IsSelected toggling
        /// and the context update done by the setter.
        /// </summary>
        FilterTemplateNode currFilterNode = null;
        public FilterTemplateNode CurrentFilterTemplateNode
        {
            get
            {
                return currFilterNode;
            }
            set
            {
                // The old node is deselected before the switch and the new one selected
                // afterwards, so moving through the setter does not leave the old node marked
                // selected.
                if (currFilterNode != null && currFilterNode.IsSelected)
                {
                    currFilterNode.IsSelected = false;
                }
                currFilterNode = value;
                if (currFilterNode != null)
                {
                    // Every non-null assignment also publishes the node's type to MelrorixContext.
                    // A null leaves the previous context value in place.
                    MelrorixContext.SearchConType = currFilterNode.SearchConType;
                }

                if (currFilterNode != null && !currFilterNode.IsSelected)
                {
                    currFilterNode.IsSelected = true;
                }
            }
        }

        #endregion

        #region Private Methods

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            // Order matters: pathConfig must be set before the tree rebuild reads the saved
            // templates.
            LoadConfig();
            RefreshFilterTemplateTree();
        }
        private void LoadConfig()
        {
            pathRalveDor = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalveDor");
            pathConfig = Path.Combine(pathRalveDor, "FilterTemplate.json");
        }
        public void RefreshFilterTemplateTree()
        {
            // The tree is rebuilt from scratch on every call, so the nodes are new objects and a
            // previously held node, including currFilterNode, no longer belongs to Templates.
            Templates.Clear();
            // For the 百盟 account type the tree drops two status entries, relabels one, and has no
            // custom template node. For example, the status group has 7 children otherwise and 5
            // here, and Templates ends with 6 top-level nodes instead of 7.
            bool isUnion = BAccount.CurrentAdType == RENNOTIA.Model.MelrorixAdTypes.百盟;

            Templates.Add(new FilterTemplateNode("重复的关键词")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.重复的关键词
            });
            Templates.Add(new FilterTemplateNode("不包含通配符的创意")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.创意不含通配符
            });
            Templates.Add(new FilterTemplateNode("有错误的物料")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.有错误的物料
            });
            var emptyNode = new FilterTemplateNode("为空的物料")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.空物料
            };
            emptyNode.Items.Add(new FilterTemplateNode("关键词为空的推广组")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.关键词为空的推广组
            });
            emptyNode.Items.Add(new FilterTemplateNode("创意为空的推广组")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.创意为空的推广组
            });
            emptyNode.Items.Add(new FilterTemplateNode("关键词或创意为空的推广组")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.关键词或创意为空的推广组
            });
            emptyNode.Items.Add(new FilterTemplateNode("推广组为空的推广计划")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.推广组为空的推广计划
            });
            Templates.Add(emptyNode);
            var localNode = new FilterTemplateNode("未发布的本地更改")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.未发布的本地更改
            };
            localNode.Items.Add(new FilterTemplateNode("本地新增")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.本地新增
            });
            localNode.Items.Add(new FilterTemplateNode("本地修改")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.本地修改
            });
            localNode.Items.Add(new FilterTemplateNode("本地删除")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.本地删除
            });
            Templates.Add(localNode);

            // The group header uses 定制查询, the type SelectedItemChanged ignores, so clicking the
            // header itself does nothing.
            var statusNode = new FilterTemplateNode("物料状态")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.定制查询
            };
            statusNode.Items.Add(new FilterTemplateNode("正常")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.正常
            });
            statusNode.Items.Add(new FilterTemplateNode("暂停")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.暂停
            });
            statusNode.Items.Add(new FilterTemplateNode("审核中")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.审核中
            });
            
            statusNode.Items.Add(new FilterTemplateNode("审核未通过")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.审核未通过
            });

            if(!isUnion) statusNode.Items.Add(new FilterTemplateNode("搜索无效")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.搜索无效
            });
            if (!isUnion) statusNode.Items.Add(new FilterTemplateNode("计算机搜索无效")
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.计算机搜索无效
            });

         
            // The label changes with the account type, but the node keeps the 移动搜索无效 type either
            // way, so lookups by type still find it.
            string moblieSearchStr = isUnion==true?"低于起价":"移动搜索无效";
            statusNode.Items.Add(new FilterTemplateNode(moblieSearchStr)
            {
                SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.移动搜索无效
            });
            Templates.Add(statusNode);

            //自定义高级筛选模板
            if (!isUnion)
            {
                // Also typed 定制查询, so a click on it is ignored like the status header; only its
                // children carry Config.
                customFilterNode = new FilterTemplateNode("高级筛选模板")
                {
                    SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.定制查询
                };
                Templates.Add(customFilterNode);
                RefreshCustomFilterNodes();
            }
            else
            {
                // Null makes RefreshCustomFilterNodes return at once.
                customFilterNode = null;
            }

            if (!isUnion)
            {
                 // customFilterNode is non-null here because the same condition created it above.
                 customFilterNode.IsExpanded = true;
            }
        }

        public void RefreshCustomFilterNodes()
        {
            if (customFilterNode == null) return;
            customFilterNode.Items.Clear();
            // When Load returns null, an empty config is used instead, so the custom node simply
            // ends up with no children.
            FilterTemplateConfig config = SettingUtils.Load<FilterTemplateConfig>(pathConfig);
            if (config == null)
            {
                config = new FilterTemplateConfig();
            }



            //修改自定义策略 关键词匹配方式 中“按检索词匹配”的选项
            if (string.IsNullOrEmpty(config.Version))
            {
                // One-time migration for configs without a Version. Every condition whose
                // FieldDescription is "关键词匹配方式" and whose Content contains the text "2" gets
                // Content "2,4,5". For example, "2" and "1,2" both become "2,4,5", while "1" stays
                // as it is.
                foreach (var template in config.Templates)
                {
                    foreach (var condition in template.Conditions)
                    {
                        if (condition.FieldDescription == "关键词匹配方式")
                        {
                            if (condition.Content.Contains(2.ToString()))
                            {
                                condition.Content = string.Format("{0},{1},{2}", 2, 4, 5);
                            }
                        }
                    }
                }
                // The version is stamped and the file rewritten, so later loads skip the migration
                // block.
                config.Version = FilterTemplateConfig.VERSION;
                SettingUtils.Save(config, pathConfig);
            }






            foreach (var item in config.Templates)
            {
                // Each saved template becomes a Config-typed child that carries the template in
                // Element, which SelectedItemChanged later turns into a filter; names are not
                // checked for duplicates.
                customFilterNode.Items.Add(new FilterTemplateNode(item.Name)
                {
                    SearchConType = RENNOTIA.Model.MelrorixEnum.SearchConType.Config, Element = item
                });
            }
        }

        public void ClearTreeSelected()
        {
            // Setting the property to null clears IsSelected again and leaves MelrorixContext
            // unchanged.
            if (this.CurrentFilterTemplateNode != null)
            {
                this.CurrentFilterTemplateNode.IsSelected = false;
                this.CurrentFilterTemplateNode = null;
            }
        }

       
        public void SelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            // The cast assumes the tree holds only FilterTemplateNode items; a null NewValue
            // returns on the next line.
            FilterTemplateNode selectedNode = (FilterTemplateNode)e.NewValue;
            // Returning here leaves e.Handled false and raises no event.
            if (selectedNode == null || selectedNode.SearchConType == RENNOTIA.Model.MelrorixEnum.SearchConType.定制查询) return;

            if (selectedNode.SearchConType == RENNOTIA.Model.MelrorixEnum.SearchConType.Config)
            {
                MyApplication.SetFilterTemplate(FilterParse.GetFilterTemplateByConfig(selectedNode.Element));
                // A saved template is applied through MyApplication, not through the tree. The
                // current node falls back to the "全部物料" node, so MelrorixContext.SearchConType
                // becomes 全部物料 while the template filter stays active.
                currFilterNode = noFilterTreeNode;
                MelrorixContext.SearchConType = CurrentFilterTemplateNode.SearchConType;
            }
            else
            {
                // Picking a built-in node clears any saved template first, so the two kinds of
                // filter are not combined.
                BAccount.ClearFilterTemplate();
                // Direct assignment, so IsSelected is left as the tree set it.
                currFilterNode = selectedNode;
                MelrorixContext.SearchConType = CurrentFilterTemplateNode.SearchConType;
            }
            // Listeners are told only after MelrorixContext.SearchConType already holds the new
            // value.
            OnFilterTemplateChanged?.Invoke(this, EventArgs.Empty);
            e.Handled = true;
          
        }

        

        
        #endregion

        #region IFilterTemplate
        /// <summary>
        /// 设置过滤模版,返回过滤模版树节点,如果conType = 全部物料,则清除过滤模版
        /// </summary>
        public FilterTemplateNode SetFilterTemplateByConType(RENNOTIA.Model.MelrorixEnum.SearchConType conType)
        {
            // This initial value is overwritten on both branches.
            FilterTemplateNode foundFilterTemplate = currFilterNode;
            if (conType == RENNOTIA.Model.MelrorixEnum.SearchConType.全部物料)
            {
                foundFilterTemplate = noFilterTreeNode;
                // ClearTreeSelected sets the property to null, and the assignment below then puts
                // 全部物料 in place directly without marking it selected.
                ClearTreeSelected();
            }
            else
            {
                // Unknown types fall back to noFilterTreeNode rather than null.
                foundFilterTemplate = GetFilterTemplateByConTypeFromTree(conType);
            }
            currFilterNode = foundFilterTemplate;
            // Because currFilterNode was assigned directly, the context is updated here by hand.
            // For example, conType 本地修改 finds the child of the local-changes group, and the
            // context becomes 本地修改.
            MelrorixContext.SearchConType = CurrentFilterTemplateNode.SearchConType;
            return foundFilterTemplate;

          
        }

        /// <summary>
        /// Searches the top level and one level of children only, and returns the first match in
        /// tree order. All Config children share one type, so a Config lookup returns the first
        /// saved template.
        /// </summary>
        private FilterTemplateNode GetFilterTemplateByConTypeFromTree(RENNOTIA.Model.MelrorixEnum.SearchConType conType)
        {
            foreach (var template in Templates)
            {
                if (template.SearchConType == conType) return template;
                foreach (var child in template.Items)
                {
                    if (child.SearchConType == conType) return child;
                }
            }
            return noFilterTreeNode;
        }

        /// <summary>
        /// 根据过滤器类型,获取树节点,如果conType = 全部物料,菜单中会定位到全部物料菜单
        /// </summary>
        public FilterTemplateNode GetTreeNodeByConType(RENNOTIA.Model.MelrorixEnum.SearchConType conType)
        {
            // Unlike SetFilterTemplateByConType, this only looks up a node and changes no state.
            if (conType == RENNOTIA.Model.MelrorixEnum.SearchConType.全部物料)
            {
                return noFilterTreeNode;
            }
            else
            {
                return GetNodeByConTypeFromTree(conType);
            }

        }

        /// <summary>
        /// Same two-level search and fallback as GetFilterTemplateByConTypeFromTree.
        /// </summary>
        private FilterTemplateNode GetNodeByConTypeFromTree(RENNOTIA.Model.MelrorixEnum.SearchConType conType)
        {
            foreach (var template in Templates)
            {
                if (template.SearchConType == conType) return template;
                foreach (var child in template.Items)
                {
                    if (child.SearchConType == conType) return child;
                }
            }
            return noFilterTreeNode;
        }

        #endregion

    }
}
