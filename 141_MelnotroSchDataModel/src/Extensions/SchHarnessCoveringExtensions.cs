/*
 * Collects the graphical objects behind a harness covering's items into an array, keeping the
 * first occurrence of each in item order. Duplicates are found with List.Contains, which is a
 * linear scan for every item.
 */
using SCHInterfaces;
using System.Collections.Generic;
namespace Melnotro.Sch.DataModel.Extensions
{
    public static class SchHarnessCoveringExtensions
    {
        public static IGraphicalObject[] GetCoveringObjects(this ISchHarnessLayoutCovering covering)
        {
            var items = new List<IGraphicalObject>();
            var count = covering.GetState_ItemsCount();
            for (var i = 0; i < count; i++)
            {
                var item = covering.GetState_Item(i).GetState_GraphicalObject() as IGraphicalObject;
                if(!items.Contains(item))
                    items.Add(item);
            }

            return items.ToArray();
        }
    }
}
