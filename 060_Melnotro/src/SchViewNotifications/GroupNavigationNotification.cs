/*
 * Navigation notification that also carries a list of document objects, which are read back by
 * count and by index.
 */
using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_NavigationXProbe;
using RT_Workspace;

namespace SchViewNotifications
{
    public class GroupNavigationNotification : NavigationNotification, IGroupNavigationNotification
    {
        readonly List<IDMObject> dmObjects = null;

        public GroupNavigationNotification(int code, IDMObject dmObject, TNavigationActionSet actionSet, List<IDMObject> dmObjects) :
            base(code, dmObject, actionSet)
        {
            // The caller's list is stored by reference, not copied, so later changes to that list
            // show through the getters.
            this.dmObjects = dmObjects;
        }

        public int GetState_ObjectsCount()
        {
            return dmObjects.Count;
        }

        /// <summary>
        /// Valid indexes run from 0 to GetState_ObjectsCount() - 1.
        /// </summary>
        public IDMObject GetState_ObjectAt(int i)
        {
            return dmObjects[i];
        }
    }
}
