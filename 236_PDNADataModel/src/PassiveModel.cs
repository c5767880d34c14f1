/*
 * Passive part between a power terminal and a ground terminal, with a resistance and an enable
 * flag that starts true. The two pin-update methods pass pins on to a terminal only when that
 * terminal is set.
 */
using System.Collections.Generic;

namespace PDNA.DataModel
{
    /// <summary>
    /// Idea calculation model of the component.
    /// </summary>
    public class PassiveModel : PowerGroundCompPinModel
	{
        public bool Enable { get; set; }
		public double Resistance { get; set; }

		public override DeviceType DeviceType => DeviceType.Passive;

		public PassiveModel()
        {
            Enable = true;
        }

		public void UpdateInPins(IEnumerable<PinObject> pins)
		{
			if(PowerTerminal != null)
			{
				PowerTerminal.UpdatePins(pins);
			}
		}

		public void UpdateOutPins(IEnumerable<PinObject> pins)
		{
			if (GroundTerminal != null)
			{
				GroundTerminal.UpdatePins(pins);
			}
		}

	}
}
