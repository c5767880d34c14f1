/*
 * Declares a wire that carries a designator, a comment and a description, with a lock flag on the
 * designator; bundles and harness wires build on it.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessDesignatedCord object (implemented by Melnotro.Sch.DataModel's SchDataHarnessDesignatedCord).
    /// </summary>
    public interface ISchDataHarnessDesignatedCord : ISchDataWire
    {
        bool DesignatorLocked { get; set; }
        /// <summary>
        /// A separate boolean from DesignatorLocked; each is set on its own.
        /// </summary>
        bool ShouldSetDesignatorVisible { get; set; }
        ISchDataDesignator GetDesignator();
        void SetDesignator(ISchDataDesignator value);
        ISchDataParameter GetComment();
        ISchDataParameter GetDescription();
        void SetComment(ISchDataParameter value);
        void SetDescription(ISchDataParameter value);
    }
}
