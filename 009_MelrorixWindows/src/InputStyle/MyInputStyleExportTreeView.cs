/*
 * A tree view that always filters, so callers choose which plans and groups appear and which start
 * checked. Set the lists before the base class builds the tree; once built, the tree does not
 * re-read them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Melrorix.Windows.MyControl;
using System.Windows.Forms;
using RENNOTIA.Model;


namespace Melrorix.Windows.InputStyle
{
    public class MyInputStyleExportTreeView : MyExportTreeView
    {
        private IContainer components;

        public MyInputStyleExportTreeView()
        {
            InitializeComponent();

            // With filtering on, an empty show list hides every plan or group, so the tree stays
            // empty until the lists are set.
            this.FilterEnable = true;
        }

        /// <summary>
        /// 设置非输入风格的计划和分组
        /// </summary>
        /// <param name="treePlans">树中显示的计划</param>
        /// <param name="treeGroups">树中显示的分组</param>
        /// <param name="treeCheckedPlans">树中选中的计划</param>
        /// <param name="treeCheckedGroups">树中选中的分组</param>
        public void SetNoInputStylePlanAndGroup(List<string> treePlans,
            List<string> treeGroups, List<string> treeCheckedPlans,
            List<string> treeCheckedGroups)
        {
            // The lists are stored by reference, so later changes by the caller are seen by the
            // next ShowTreeNodes.
            this.ShowTreePlans = treePlans;
            this.ShowTreeGroups = treeGroups;
            this.CheckedTreePlans = treeCheckedPlans;
            this.CheckedTreeGroups = treeCheckedGroups;
        }

        /// <summary>
        /// Leaves CheckedTreePlans and CheckedTreeGroups as they were.
        /// </summary>
        public void SetNoInputStylePlanAndGroup(List<string> treePlans,
            List<string> treeGroups)
        {
            this.ShowTreePlans = treePlans;
            this.ShowTreeGroups = treeGroups;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MyInputStyleExportTreeView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "MyInputStyleExportTreeView";
            this.Size = new Size(307, 252);
            this.ResumeLayout(false);
        }
    }
}
