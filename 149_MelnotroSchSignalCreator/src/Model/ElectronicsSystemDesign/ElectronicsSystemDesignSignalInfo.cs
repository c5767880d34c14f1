/*
 * Records a named signal within its owner interface. Its Implementation, for example an XNetInfo,
 * is null until assigned.
 */
using System.Diagnostics;

namespace Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign
{
    [DebuggerDisplay("ESD Signal Info {" + nameof(Name) + "}")]
    public class ElectronicsSystemDesignSignalInfo : Layer3ObjectBase
    {
        public string Name { get; }
        public ElectronicsSystemDesignInterfaceInfo OwnerInterface { get; }
        public IElectronicsSystemDesignSignalImplementation Implementation { get; set; }

        public ElectronicsSystemDesignSignalInfo(string name, ElectronicsSystemDesignInterfaceInfo ownerInterface) : base(Layer3Id.Create())
        {
            Name = name;
            OwnerInterface = ownerInterface;
        }
    }
}
