/*
 * Wraps an IPart, copying most of its properties at construction and wrapping its pins. The unique
 * id and the ids derived from upper-cased text are computed on first use and cached.
 * SetUniqueIdNameAndPath writes a new name and path to the underlying part and then refreshes the
 * cached unique id, its id, the name and the path. SetUsed marks the part and, when asked, every
 * one of its pins.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class Part : DMObject
    {
        public IPart PartIntf { get; private set; }
        private string uniqueId;
        /// <summary>
        /// The getter reads DM_UniqueId once and fills the id at the same time. uniqueId is
        /// assigned before DM_UniqueId_ValueId is touched, so the nested call back into this getter
        /// sees a non-null value and returns instead of recursing.
        /// </summary>
        public string UniqueId
        {
            get
            {
                if (uniqueId == null)
                {
                    uniqueId = PartIntf.DM_UniqueId().Unnull();
                    _ = DM_UniqueId_ValueId;
                }
                return uniqueId;
            }
            // Clearing the cached id before recomputing it keeps DM_UniqueId_ValueId in step with
            // the new value.
            private set
            {
                uniqueId = value;
                dmUniqueIdValueId = null;

                _ = DM_UniqueId_ValueId;
            }
        }
        private int? dmUniqueIdValueId;
        /// <summary>
        /// Lazily computed from the upper-cased UniqueId. Reading it first also loads UniqueId
        /// through that property's getter.
        /// </summary>
        public int DM_UniqueId_ValueId
        {
            get
            {
                if (!dmUniqueIdValueId.HasValue)
                    dmUniqueIdValueId = WrapperFactory.Instance.GetStringId(UniqueId.ToUpper());

                return dmUniqueIdValueId.Value;
            }
            private set
            {
                dmUniqueIdValueId = value;
            }
        }
        public string UniqueIdName { get; private set; }
        public string UniqueIdPath { get; private set; }
        public string LogicalDesignator { get; }
        public string PhysicalDesignator { get; }
        private int? dmPhysicalDesignatorEqual;
        /// <summary>
        /// Cached on first read and never cleared. PhysicalDesignator is set only in the
        /// constructor, so the cached value cannot go stale.
        /// </summary>
        public int DM_PhysicalDesignator_Equal
        {
            get
            {
                if (!dmPhysicalDesignatorEqual.HasValue)
                    dmPhysicalDesignatorEqual = WrapperFactory.Instance.GetStringId(PhysicalDesignator.ToUpper());

                return dmPhysicalDesignatorEqual.Value;
            }
        }
        public string CalculatedDesignator { get; }
        public string Description { get; }
        public string Comment { get; }
        public string SourceUniqueId { get; }
        public string SourceLibraryName { get; }
        public string SourceDesignator { get; }
        public string Footprint { get; }
        public string VaultGUID { get; }
        public string DesignItemID { get; }
        public string ItemGUID { get;}
        public string RevisionGUID { get; }
        public string FootprintRevisionGUID { get; }
        public bool HasUniqueId { get; }
        public TComponentKind ComponentKind { get; }
        public string PartType { get; }
        public int ReferenceLocationX { get; }
        public int ReferenceLocationY { get; }
        public double Rotation { get; }
        public string ConfiguratorName { get; }
        public string ConfigurationParameters { get; }
        public int ChannelOffset { get; }
        public DMObjectList Pins { get; }

        /// <summary>
        /// UpdateUniqueId(false) reads only the name and path. UniqueId itself stays unread until
        /// it is first accessed.
        /// </summary>
        public Part(IPart part) : base(part)
        {
            PartIntf = part;

            // object values that will effect compare result
            UpdateUniqueId( false );
            LogicalDesignator = part.DM_LogicalDesignator().Unnull();
            PhysicalDesignator = part.DM_PhysicalDesignator().Unnull();
            CalculatedDesignator = part.DM_CalculatedDesignator().Unnull();
            Description = part.DM_Description().Unnull();
            Comment = part.DM_Comment().Unnull();
            SourceUniqueId = part.DM_SourceUniqueId().Unnull();
            SourceLibraryName = part.DM_SourceLibraryName().Unnull();
            SourceDesignator = part.DM_SourceDesignator().Unnull();

            Footprint = part.DM_Footprint().Unnull();

            // The same part is also read through IPartProperties, and this cast throws if the part
            // does not implement that interface.
            var diffModel = (IPartProperties)part;
            VaultGUID = diffModel.DM_VaultGUID().Unnull();
            DesignItemID = diffModel.DM_DesignItemID().Unnull();
            ItemGUID = diffModel.DM_ItemGUID().Unnull();
            RevisionGUID = diffModel.DM_RevisionGUID().Unnull();
            FootprintRevisionGUID = diffModel.DM_FootprintRevisionGUID().Unnull();

            HasUniqueId = DMObjectHelper.HasUniqueId(part);

            ComponentKind = part.DM_ComponentKind();
            PartType = part.DM_PartType().Unnull();
            ReferenceLocationX = part.DM_ReferenceLocationX();
            ReferenceLocationY = part.DM_ReferenceLocationY();
            Rotation = part.DM_Rotation();

            ConfiguratorName = part.DM_ConfiguratorName().Unnull();
            ConfigurationParameters = part.DM_ConfigurationParameters().Unnull();
            ChannelOffset = part.DM_ChannelOffset();

            // Pins are wrapped in index order through the shared factory, and a pin count of zero
            // leaves the list empty.
            Pins = new DMObjectList( OwnerDocument );
            int pinCount = part.DM_PinCount();
            for (int i = 0; i < pinCount; i++)
            {
                DMObject pin = WrapperFactory.Instance.GetOrCreateWrapper(part.DM_Pins(i));
                Pins.Add(pin);
            }

            // A newly built part starts out unused.
            Used = false;
        }

        /// <summary>
        /// With markSubObjects set, each pin's Used flag is given the same value after the part's
        /// own flag is set.
        /// </summary>
        public override void SetUsed(bool value, bool markSubObjects)
        {
            base.SetUsed(value, markSubObjects);
            if (markSubObjects)
            {
                int pinCount = Pins.Count;
                for (int i = 0; i < pinCount; i++)
                    Pins[i].Used = value;
            }
        }

        /// <summary>
        /// With false, only UniqueIdName and UniqueIdPath are re-read. With true, UniqueId is
        /// re-read as well, and its setter clears and recomputes the id.
        /// </summary>
        private void UpdateUniqueId( bool updateUniqueId )
        {
            if (updateUniqueId)
                UniqueId = PartIntf.DM_UniqueId().Unnull();

            UniqueIdName = PartIntf.DM_UniqueIdName().Unnull();
            UniqueIdPath = PartIntf.DM_UniqueIdPath().Unnull();
        }

        /// <summary>
        /// The new name and path are written to the underlying part first, so the re-read in
        /// UpdateUniqueId(true) returns the values the part now holds.
        /// </summary>
        public void SetUniqueIdNameAndPath( string uniqueIdName, string uniqueIdPath )
        {
            DMObjectHelper.SetUniqueIdName( PartIntf, uniqueIdName );
            DMObjectHelper.SetUniqueIdPath( PartIntf, uniqueIdPath );
            UpdateUniqueId( true );
        }
    }
}
