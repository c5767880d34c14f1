using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// A role of the schematic data model's objects: designator owner.
    /// </summary>
    public interface ISchDataDesignatorOwner
    {
        ISchDataDesignator GetDesignator();
        void SetDesignator(ISchDataDesignator value);
    }
}
