/*
 * Tree node with the fixed caption "Nets" that stays visible, because it ignores visibility
 * assignments. Its children are sorted with net classes first and then alphanumerically by caption
 * within each group. After each state update it clears the data object's source id.
 */
using Melnotro.Designer.MultiBoardAssembly.Contracts;
using MultiBoardAssembly.DocumentPanel.Contracts;
using MultiBoardAssembly.DocumentPanel.Helpers;
using RT_MBA.DataModel;
using System;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyTree
{
    public class NetListViewModel : AssemblyTreeItemViewModelBase
    {
        public NetListViewModel(IAssemblyTreeViewModel parentTreeViewModel, IDataObject dataModel) : 
            base(parentTreeViewModel, dataModel)
        {
        }

        public override string Caption => "Nets";

        public override bool IsVisible { get => true; set { } }

        public override void UpdateObjectState(IMBA_CoreObjectDataModel source)
        {
            base.UpdateObjectState(source);

            DataObject.SourceId = Guid.Empty;
        }

        protected override int CompareChildren(IAssemblyTreeItemViewModel item1, IAssemblyTreeItemViewModel item2)
        {
            // Net classes rank 0 and everything else 1, so rc is negative when only item1 is a net
            // class. Items in the same group fall through to the caption comparison.
            var valForCompareItem1 = item1 is NetClassViewModel ? 0 : 1;
            var valForCompareItem2 = item2 is NetClassViewModel ? 0 : 1;

            var rc = valForCompareItem1.CompareTo(valForCompareItem2);

            if (rc == 0)
                rc = AlphanumComparer.AlphanumCompare(item1.Caption, item2.Caption);

            return rc;
        }
    }
}
