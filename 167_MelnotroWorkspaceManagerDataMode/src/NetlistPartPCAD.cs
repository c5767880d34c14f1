/*
 * Wraps a Part with a sorted list of its Pin objects keyed by pin name, so pins are found by name
 * and each name is stored at most once.
 */
using DXP;
using static DXP.Types;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class NetlistPartPCAD
    {
        public Part Part { get; private set; }
        private TStringList fPins;

        public NetlistPartPCAD(Part aPart)
        {
            Part = aPart;
            fPins = new TStringList
            {
                Sorted = true,
                Duplicates = TDuplicates.dupAccept
            };
        }

        public Pin FindPin(string aPinName)
        {
            var i = 0;
            if (fPins.Find(aPinName, ref i))
                return (Pin)fPins.Objects[i];
            else
                return null;
        }

        /// <summary>
        /// Returns false and adds nothing when a pin with this name is already listed; otherwise
        /// stores the pin under its name and returns true.
        /// </summary>
        public bool AddPin(Pin aPin)
        {
            var boolean = FindPin(aPin.PinName) == null;
            if (!boolean)
                return boolean;

            fPins.AddObject(aPin.PinName, aPin);
            return boolean;
        }
    }
}
