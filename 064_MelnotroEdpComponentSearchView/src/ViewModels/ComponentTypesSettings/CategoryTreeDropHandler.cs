/*
 * Handles drag and drop of category view models in the category tree. CanDrop gates both DragOver
 * and Drop. After the base drop, the dragged category gets a new parent and OnDrop is raised with
 * it as sender.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf.DragDropSupport;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentTypesSettings
{
    public class CategoryTreeDropHandler : DefaultDropHandler
    {
        public event EventHandler OnDrop;

        public override void Drop(IDropInfo dropInfo)
        {
            if (!CanDrop(dropInfo))
                return;

            base.Drop(dropInfo);

            // The target becomes parent only if its tree node already has children. Otherwise the
            // category becomes a root with an empty parent Guid: a leaf, or a target that is not a
            // TreeViewItem, whose null count is not greater than 0.
            var nestedItemsCount = (dropInfo.VisualTargetItem as System.Windows.Controls.TreeViewItem)?.Items.Count;
            var currentInstance = dropInfo.DragInfo.SourceItem as SettingsCategoryViewModel;
            var targetInstance = nestedItemsCount > 0 ? dropInfo.TargetItem as SettingsCategoryViewModel : null;

            currentInstance?.SetNewParent(targetInstance != null ? targetInstance.Guid : string.Empty);

            OnDrop?.Invoke(currentInstance, EventArgs.Empty);
        }

        public override IEnumerable ExtractData(object data)
        {
            if (data is IEnumerable items)
            {
                var dataObjects = new List<SettingsCategoryViewModel>();
                foreach (var item in items)
                {
                    // Each item must be an IDataObject; entries holding no
                    // SettingsCategoryViewModel come out as null.
                    dataObjects.Add(((System.Windows.IDataObject)item).GetData(typeof(SettingsCategoryViewModel)) as SettingsCategoryViewModel);
                }
                return dataObjects;
            }
            return Enumerable.Repeat(((System.Windows.IDataObject)data).GetData(typeof(SettingsCategoryViewModel)), 1);
        }

        public override void DragOver(IDropInfo dropInfo)
        {
            if (CanDrop(dropInfo))
            {
                base.DragOver(dropInfo);
            }
        }

        private static bool CanDrop(IDropInfo dropInfo)
        {
            // Dropping onto an item's centre is always allowed. Dropping before or after is
            // allowed only for a category with a parent beside a top-level target, so a root moved
            // between roots is refused.
            if (dropInfo.InsertPosition.HasFlag(RelativeInsertPosition.TargetItemCenter))
                return true;

            if (dropInfo.DragInfo.Data is SettingsCategoryViewModel data && dropInfo.TargetItem is SettingsCategoryViewModel target)
            {
                if (target.ParentGuid == string.Empty && data.ParentGuid != string.Empty)
                    return true;
            }
            return false;
        }
    }
}
