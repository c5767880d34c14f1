using System.Collections.Generic;
using SCHInterfaces;

namespace Melnotro.Sch.Editor.ExternalDataAccess.PartUtils
{
    /// <summary>
    /// The port names of a part pushed to a sheet, one a pin: the pin's name (its designator when it
    /// has none); a name another pin already took gets the pin's designator appended. A pin asked
    /// again gets the name it got first, so the sheet symbol's entry and the sheet's port match.
    /// </summary>
    public class PinToPortMapping : ITransformPinNameToPortName
    {
        private readonly Dictionary<ISchPin, string> portNames = new Dictionary<ISchPin, string>();
        private readonly HashSet<string> usedNames = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

        public void Clear()
        {
            portNames.Clear();
            usedNames.Clear();
        }

        public string GetPortNameForPin(ISchPin pin)
        {
            if (portNames.TryGetValue(pin, out string name))
            {
                return name;
            }

            string pinName = pin.GetState_Name();
            name = string.IsNullOrEmpty(pinName) ? pin.GetState_Designator() : pinName;
            if (!usedNames.Add(name))
            {
                name = name + "_" + pin.GetState_Designator();
                usedNames.Add(name);
            }

            portNames[pin] = name;
            return name;
        }
    }
}
