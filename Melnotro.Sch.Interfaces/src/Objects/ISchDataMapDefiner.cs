using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's MapDefiner object (implemented by Melnotro.Sch.DataModel's SchDataMapDefiner).
    /// </summary>
    public interface ISchDataMapDefiner : ISchDataContainer
    {
        string GetDesignatorInterface();
        ISchDataImplementationDesignatorList GetImplementationDesignatorList();
        void SetDesignatorInterface(string value);
    }
}
