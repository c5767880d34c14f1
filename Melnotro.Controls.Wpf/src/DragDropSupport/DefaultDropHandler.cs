using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Melnotro.Controls.Wpf.DragDropSupport
{
    /// <summary>
    /// Drop handler that moves the dragged items to the insert position: within one list it
    /// reorders, from another list it moves the items over. Subclasses narrow what may drop or
    /// how the dragged data is read.
    /// </summary>
    public class DefaultDropHandler
    {
        /// <summary>Allows the drop (move) when there is data and the target is a list that can take it.</summary>
        public virtual void DragOver(IDropInfo dropInfo)
        {
            dropInfo.Effects = CanAcceptData(dropInfo) ? DragDropEffects.Move : DragDropEffects.None;
        }

        /// <summary>Inserts the dragged items into the target list at the insert index, removing them from their source list.</summary>
        public virtual void Drop(IDropInfo dropInfo)
        {
            if (!CanAcceptData(dropInfo))
                return;

            var items = ExtractData(dropInfo.DragInfo.Data).Cast<object>().ToList();
            var target = (IList)dropInfo.TargetCollection;
            int insertIndex = dropInfo.InsertIndex;

            if (dropInfo.DragInfo.SourceCollection is IList source && !source.IsReadOnly && !source.IsFixedSize)
            {
                foreach (object item in items)
                {
                    int index = source.IndexOf(item);
                    if (index < 0)
                        continue;
                    source.RemoveAt(index);
                    // Removing an item above the insert point in the same list shifts the point up.
                    if (ReferenceEquals(source, target) && index < insertIndex)
                        insertIndex--;
                }
            }

            if (insertIndex < 0 || insertIndex > target.Count)
                insertIndex = target.Count;

            foreach (object item in items)
                target.Insert(insertIndex++, item);
        }

        /// <summary>The dragged items: the data itself when it is a collection, else the data alone.</summary>
        public virtual IEnumerable ExtractData(object data)
        {
            if (data is IEnumerable enumerable && !(data is string))
                return enumerable;
            return Enumerable.Repeat(data, 1);
        }

        private bool CanAcceptData(IDropInfo dropInfo)
        {
            if (dropInfo?.DragInfo?.Data == null)
                return false;
            if (!(dropInfo.TargetCollection is IList target) || target.IsReadOnly || target.IsFixedSize)
                return false;
            return ExtractData(dropInfo.DragInfo.Data).Cast<object>().Any();
        }
    }
}
