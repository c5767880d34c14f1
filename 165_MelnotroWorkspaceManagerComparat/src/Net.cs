/*
 * Wraps an INet with its full name, colour and wrapped pins, and offers a lookup of pins by search
 * id. SearchIDs_Initialize must run before FindItemBySearchId, because the lookup reads the
 * dictionary that SearchIDs_Initialize builds.
 */
using System.Collections.Generic;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class Net : DMObject
    {
        /// <summary>
        /// Built once by SearchIDs_Initialize and null until then, so calling FindItemBySearchId
        /// first throws NullReferenceException.
        /// </summary>
        Dictionary<int, Pin> itemSearchList;
        int? fullNetNameUpperValueId;
        public string FullNetName { get; }
        /// <summary>
        /// Computed on first read from the upper-cased name and then cached. FullNetName is
        /// read-only, so the cached id cannot go stale.
        /// </summary>
        public int FullNetName_Upper_ValueId
        {
            get
            {
                if (!fullNetNameUpperValueId.HasValue)
                    fullNetNameUpperValueId = WrapperFactory.Instance.GetStringId( FullNetName.ToUpper());

                return fullNetNameUpperValueId.Value;
            }
        }
        public uint NetColor { get; }
        public DMObjectList Pins { get; }

        public Net(INet net) : base(net)
        {
            FullNetName = net.DM_FullNetName().Unnull();
            NetColor = net.DM_NetColor();

            Pins = new DMObjectList( OwnerDocument );
            int netItemCount = net.DM_PinCount();
            for (int i = 0; i < netItemCount; i++)
            {
                DMObject netItem = WrapperFactory.Instance.GetOrCreateWrapper( net.DM_Pins(i));
                Pins.Add( netItem );
            }
        }

        /// <summary>
        /// Returns at once if the dictionary is already built, so repeated calls are cheap. When
        /// two pins share a search id, the first one in Pins order is kept and the later ones
        /// cannot be found.
        /// </summary>
        public void SearchIDs_Initialize()
        {
            if (itemSearchList != null)
                return;

            itemSearchList = new Dictionary<int, Pin>();
            int pinCount = Pins.Count;
            for (int i = 0; i < pinCount; i++)
            {
                Pin pin = (Pin)Pins[i];
                int searchId_ValueId = pin.SearchId_ValueId;
                if (!itemSearchList.ContainsKey(searchId_ValueId))
                    itemSearchList.Add(searchId_ValueId, pin );
            }
        }

        /// <summary>
        /// An id of 0 is treated as having no search id: a pin whose SearchId_ValueId is 0 gets
        /// null without any dictionary lookup.
        /// </summary>
        public Pin FindItemBySearchId( Pin checkPin )
        {
            int searchId_ValueId = checkPin.SearchId_ValueId;
            if (searchId_ValueId == 0)
                return null;

            Pin pin;
            if (itemSearchList.TryGetValue(searchId_ValueId, out pin))
                return pin;

            return null;
        }
    }
}
