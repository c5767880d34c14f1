/*
 * Builds a navigation notification that carries, besides the source object and action set kept by
 * the base class, an ordered group of further objects that callers append one at a time and then
 * read back by position.
 */
using DXP;
using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_NavigationXProbe;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class GroupNavigationNotification :NavigationNotification, IGroupNavigationNotification
    {
        private List<IDMObject> fDMObjectsList;

        public GroupNavigationNotification(int aCode, IDMObject aSourceDMObject, TNavigationActionSet aNavigationActionSet) : base(aCode, aSourceDMObject,aNavigationActionSet)
        {
            fDMObjectsList = new List<IDMObject>();
        }

        // IGroupNavigationNotification

        public void AddObject(IDMObject aDMObject)
        {
            fDMObjectsList.Add(aDMObject);
        }

        /// <summary>
        /// The index is zero-based in the order of AddObject calls; an index outside 0..count-1
        /// throws from the list indexer.
        /// </summary>
        public IDMObject GetState_ObjectAt(int argi)
        {
            return fDMObjectsList[argi];
        }

        public int GetState_ObjectsCount()
        {
            return fDMObjectsList.Count;
        }
    }
}
