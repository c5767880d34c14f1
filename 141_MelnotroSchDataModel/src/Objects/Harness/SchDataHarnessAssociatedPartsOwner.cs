using Melnotro.Sch.Interfaces.Objects.Harness;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    /// <summary>
    /// Represents ISchDataHarnessAssociatedPartsOwner
    /// </summary>
    public class SchDataHarnessAssociatedPartsOwner : SchDataLabel, ISchDataHarnessAssociatedPartsOwner
    {
        /// <summary>
        /// Returns the components to which this owner is associated with
        /// </summary>
        public List<ISchDataHarnessComponent> AssociatedParts { get; }

        /// <summary>
        /// Starts with an empty list; the property has no setter, so callers change this one list
        /// in place.
        /// </summary>
        public SchDataHarnessAssociatedPartsOwner(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
            AssociatedParts = new List<ISchDataHarnessComponent>();
        }
    }
}
