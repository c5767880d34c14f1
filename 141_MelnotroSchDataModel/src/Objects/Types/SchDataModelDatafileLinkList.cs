/*
 * Keeps model datafile links in insertion order, and AddNew is the only place a link is created.
 * It makes a new SchDataModelDatafileLink, appends it and returns it for the caller to fill.
 * Assign rebuilds the list through AddNew and copies the entity name, file kind and location from
 * each source link, so this list holds its own link objects rather than the source's.
 */
using System.Collections.Generic;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.Types
{
    /// <summary>
    /// The model file links of an implementation, in the order they were added.
    /// </summary>
    class SchDataModelDatafileLinkList : ISchDataModelDatafileLinkList
    {
        private readonly List<ISch_ModelDatafileLink> items = new List<ISch_ModelDatafileLink>();

        public ISch_ModelDatafileLink GetItem(int argIndex)
        {
            return items[argIndex];
        }

        public int GetCount()
        {
            return items.Count;
        }

        /// <summary>
        /// Replaces the links with copies of the source's links.
        /// </summary>
        public void Assign(ISchDataModelDatafileLinkList argSource)
        {
            items.Clear();
            for (int i = 0; i < argSource.GetCount(); i++)
            {
                var sourceLink = argSource.GetItem(i);
                var link = AddNew();
                link.SetState_EntityName(sourceLink.GetState_EntityName());
                link.SetState_FileKind(sourceLink.GetState_FileKind());
                link.SetState_Location(sourceLink.GetState_Location());
            }
        }

        public ISch_ModelDatafileLink AddNew()
        {
            var link = new SchDataModelDatafileLink();
            // The link is appended before it is returned, so it counts in GetCount even if the
            // caller never sets its state.
            items.Add(link);
            return link;
        }

        public void Clear()
        {
            items.Clear();
        }
    }
}
