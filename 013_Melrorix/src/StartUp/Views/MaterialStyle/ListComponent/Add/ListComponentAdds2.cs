using System.Collections.Generic;
using System.Linq;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.Windows.MyControl.CrownList;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.MaterialStyle.ListComponent.Add
{
    /// <summary>
    /// Step 2 of adding a list component from the add wizard: the Windows Forms step 2 of adding a
    /// mobile crown list, for the plans and groups bound in the wizard's effect selector or picked in ListComponentAdds.
    /// </summary>
    public class ListComponentAdds2 : MyMobileCrownListAdds2
    {
        public static new ListComponentAdds2 Instance { get; set; }

        public ListComponentAdds2(SelecteEffectArg arg)
            : this(ToTreeViewModel(arg))
        {
        }

        /// <summary>
        /// Step 2 for the groups picked in the Windows Forms first step, ListComponentAdds.
        /// </summary>
        public ListComponentAdds2(TreeViewModel model)
            : base(model)
        {
            Instance = this;
            FormClosed += (s, e) => Instance = null;
        }

        private static TreeViewModel ToTreeViewModel(SelecteEffectArg arg)
        {
            var model = new TreeViewModel { Planuuids = new List<string>(), Groupuuids = new Dictionary<string, List<string>>() };
            if (arg == null || arg.Binders == null)
                return model;
            DBKey dbKey = BAccount.GetDBKey();
            List<string> groupUuids = arg.Binders.Where(b => b.Level == MaterialStyleGrpLevel.Group).Select(b => b.UUID).ToList();
            foreach (MGroup group in BGroup.GetGroupByUuids(dbKey, groupUuids))
            {
                if (!model.Groupuuids.ContainsKey(group.Planuuid))
                {
                    model.Planuuids.Add(group.Planuuid);
                    model.Groupuuids[group.Planuuid] = new List<string>();
                }
                model.Groupuuids[group.Planuuid].Add(group.Groupuuid);
            }
            return model;
        }
    }
}
