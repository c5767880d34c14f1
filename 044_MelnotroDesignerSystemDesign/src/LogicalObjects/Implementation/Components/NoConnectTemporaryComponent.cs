using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components
{
    /// <summary>
    /// Specifies a device in the system instance diagram. Each device has a part number 
    /// that is defined in the Device Catalog as Component. A device is made up of pins.
    /// </summary>
    public class NoConnectTemporaryComponent : Component
    {
        /// <summary>
        /// These are the two entries between which the no-connect placeholder sits.
        /// </summary>
        public ConnectionEntry Entry1 { get; }
        public ConnectionEntry Entry2 { get; }
        public NoPin Pin { get; }
        public int Index { get; }
        public int PinNumber { get; }
        
        /// <summary>
        /// Every instance shares the id -1000, so these objects cannot be told apart by id.
        /// </summary>
        public NoConnectTemporaryComponent(
            ConnectionEntry entry1,
            ConnectionEntry entry2,
            NoPin pin,
            int index,
            int pinNumber) : base(-1000)
        {
            Entry1 = entry1;
            Entry2 = entry2;
            Pin = pin;
            Index = index;
            PinNumber = pinNumber;
        }
    }
}
