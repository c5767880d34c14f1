/*
 * Plain settable record pairing a signal name with the name and id of the net assigned to it.
 */
using Melnotro.Edp.Interfaces.ElectronicsSystemDesignInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.ElectronicsSystemDesign
{
    public class ElectronicsSystemDesignSignal : IElectronicsSystemDesignSignal
    {
        public string SignalName { get; set; }

        public string AssignedNetName { get; set; }

        public string AssignedNetId { get; set; }
    }
}
