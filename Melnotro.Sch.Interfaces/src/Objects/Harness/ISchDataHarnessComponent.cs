/*
 * Extends the schematic component with a list of associated parts, a cached main physical model
 * image parameter and a link to the object that owns an associated part.
 */
using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessComponent object (implemented by Melnotro.Sch.DataModel's SchDataHarnessComponent).
    /// </summary>
    public interface ISchDataHarnessComponent : ISchDataComponent
    {
        /// <summary>
        /// Typed as a mutable List with no setter, so callers change its contents, not the list
        /// reference.
        /// </summary>
        List<ISchDataHarnessComponent> AssociatedParts { get; }
        ISchDataImageParameter GetMainPhysicalModel();
        void ResetMainPhysicalModelCache();
        bool IsAssociatedPart { get; }
        ISchDataObject AssociatedPartOwner { get; }
        /// <summary>
        /// AssociatedPartOwner has only a getter; this method is the way to assign it.
        /// </summary>
        void SetAssociatedPartOwner(ISchDataObject owner);
    }
}
