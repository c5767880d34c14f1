/*
 * Wraps an INetItem pin, copying its designator, name, swap ids and timing values at construction.
 * Id and the ids of upper-cased strings are loaded on first use and cached. SearchId can be
 * reassigned, and each assignment recomputes its id at once for the lookup in Net.
 */
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class Pin : DMObject
    {
        public INetItem PinIntf { get; private set; }
        private string id;
        /// <summary>
        /// Reads DM_Id once. id is set before DM_Id_ValueId is touched, so the nested read returns
        /// the cached string instead of recursing.
        /// </summary>
        public string Id
        {
            get
            {
                if (id == null)
                {
                    id = PinIntf.DM_Id().Unnull();
                    _ = DM_Id_ValueId;
                }
                return id;
            }
        }
        private int? dmIdValueId;
        public int DM_Id_ValueId
        {
            get
            {
                if (!dmIdValueId.HasValue)
                    dmIdValueId = WrapperFactory.Instance.GetStringId(Id.ToUpper());

                return dmIdValueId.Value;
            }
        }
        public string PhysicalPartDesignator { get; }
        private int? dmPhysicalPartDesignatorValueId;
        /// <summary>
        /// Cached on first read. PhysicalPartDesignator never changes after construction, so the
        /// cached value stays valid.
        /// </summary>
        public int DM_PhysicalPartDesignator_ValueId
        {
            get
            {
                if (!dmPhysicalPartDesignatorValueId.HasValue)
                    dmPhysicalPartDesignatorValueId = WrapperFactory.Instance.GetStringId(PhysicalPartDesignator.ToUpper());

                return dmPhysicalPartDesignatorValueId.Value;
            }
        }
        public string PinName { get; }
        public string UniqueIdName { get; }
        public int PinPackageLength { get; }
        public double PinPropagationDelay { get; }
        public string PinSwapId { get; }
        public string PartSwapId { get; }
        string searchId;
        public string SearchId
        {
            get
            {
                return searchId;
            }
            // Each assignment recomputes SearchId_ValueId from the exact string, with no
            // upper-casing, so these ids depend on case, unlike the other ids in this class.
            set
            {
                searchId = value;
                SearchId_ValueId = WrapperFactory.Instance.GetStringId(searchId);
            }
        }
        public int SortingData { get; set; } // dynamic property used for sorting
        public int SearchId_ValueId { get; private set; } // dynamic property used for comparison

        public Pin(INetItem pin) : base(pin)
        {
            PinIntf = pin;

            // object values that will effect compare result
            PhysicalPartDesignator = pin.DM_PhysicalPartDesignator().Unnull();
            PinName = pin.DM_PinName().Unnull();
            UniqueIdName = pin.DM_UniqueIdName().Unnull();
            PinPackageLength = pin.DM_PinPackageLength();
            PinPropagationDelay = pin.DM_PinPropagationDelay();
            PinSwapId = pin.DM_PinSwapId().Unnull();
            PartSwapId = pin.DM_PartSwapId().Unnull();
            // Assigning through the setter here fills SearchId_ValueId during construction, so Net
            // can index the pin without further setup.
            SearchId = pin.DM_DefaultSearchID().Unnull();
        }
    }
}
