/*
 * Tree item for a PCB base, captioned "PCB base (name)" from the parent part's file name, plus the
 * hidden suffix when the data object is not visible. Layer lists come before all other children.
 * UpdateObjectState copies the board's visibility into the data object.
 */
using Melnotro.Designer.MultiBoardAssembly.Contracts;
using MultiBoardAssembly.DocumentPanel.Contracts;
using RT_MBA.DataModel;
using System;
using System.IO;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyTree
{
    public class PCBBaseViewModel : AssemblyTreeItemViewModelBase
    {
        public PCBBaseViewModel(IAssemblyTreeViewModel parentTreeViewModel, IDataObject dataModel) :
            base(parentTreeViewModel, dataModel)
        {
        }

        public override string Caption
        {
            get
            {
                var caption = string.Format("PCB base ({0})",
                    Path.GetFileName((DataObject as IPartItemDataObject)?.ParentPartData?.PartFileName ?? ""));

                if (!DataObject.IsVisible)
                    caption += HiddenItemSuffix;

                return caption;
            }
        }

        protected override int CompareChildren(IAssemblyTreeItemViewModel item1, IAssemblyTreeItemViewModel item2)
        {
            var valForCompareItem1 = item1 is LayerListViewModel ? 0 : 1;
            var valForCompareItem2 = item2 is LayerListViewModel ? 0 : 1;

            // Only layer lists are told apart from the rest; two items in the same group compare
            // equal.
            return valForCompareItem1.CompareTo(valForCompareItem2);
        }

        public override void UpdateObjectState(IMBA_CoreObjectDataModel source)
        {
            base.UpdateObjectState(source);

            var srcBoard = source as IMBA_BoardDataModel;
            DataObject.IsVisible = srcBoard.GetVisible();
        }
    }
}
