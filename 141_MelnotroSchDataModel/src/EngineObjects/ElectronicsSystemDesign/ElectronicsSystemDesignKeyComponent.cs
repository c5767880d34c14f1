/*
 * Plain settable record for one key component: its description, plus the description and handle of
 * the component assigned to it.
 */
using Melnotro.Edp.Interfaces.ElectronicsSystemDesignInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.ElectronicsSystemDesign
{
    public class ElectronicsSystemDesignKeyComponent : IElectronicsSystemDesignKeyComponent
    {
        public string Description { get; set; }

        public string AssignedComponentDescription { get; set; }

        public string AssignedComponentId { get; set; }
    }
}
