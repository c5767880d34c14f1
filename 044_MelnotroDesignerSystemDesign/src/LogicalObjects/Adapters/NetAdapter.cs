/*
 * Exposes any net derived from BaseNet as ISdNet, with its name, defined name and parameters.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;

using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class NetAdapter : ParametrizedObjectAdapter<BaseNet>, ISdNet
    {
        internal NetAdapter(BaseNet adaptedObject)
            : base(adaptedObject)
        {
        }

        public string GetName()
        {
            return AdaptedObject.Name;
        }

        public string GetDefinedName()
        {
            return AdaptedObject.DefinedName;
        }

        public ISdPinList GetPins()
        {
            // Builds a new PinList on every call; that list drops null pins and takes a snapshot
            // of the current pins.
            return new PinList(AdaptedObject.Pins);
        }
    }
}
