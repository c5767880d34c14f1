/*
 * Makes a ConnectiveList whose inner list is a NotifyAdvancedList and keeps that list's OnNotify
 * handler in step with this one. The handler is also stored here, so it reaches a list that
 * already exists through the setter and a list created later through CreateListInstance.
 */
using Melnotro.Dxp.Classes;
using DXP;
using static DXP.Types;
using WS_DocumentWorkspace;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class NotifyConnectiveList : ConnectiveList
    {
        private NotifyAdvancedList.TNotifyEvent onNotify;

        public NotifyConnectiveList(Connective aDocument) : base(aDocument)
        {
        }

        public NotifyConnectiveList(Connective aDocument, int aCapacity, int aDelta) : base(aDocument, aCapacity, aDelta)
        {
        }

        public NotifyConnectiveList(Connective aDocument, CompareFunction aCompareFunction, TDuplicates aDuplicates, int aCapacity, int aDelta) : base(aDocument, aCompareFunction, aDuplicates, aCapacity, aDelta)
        {
        }

        public NotifyAdvancedList.TNotifyEvent OnNotify
        {
            get { return onNotify; }
            set {
                onNotify = value;
                // If list is null or some other AdvancedList type, the as-cast gives null, only
                // the stored handler changes, and CreateListInstance passes it on later.
                NotifyAdvancedList notifyList = list as NotifyAdvancedList;
                if (notifyList != null)
                {
                    notifyList.OnNotify =value;
                }
            }
        }
       
        protected override AdvancedList CreateListInstance()
        {
            var theListInstance = new NotifyAdvancedList(fCompareFunction, fDuplicates, 0, 0);
            theListInstance.OnNotify = OnNotify;
            return theListInstance;
        }
    }
}
