/*
 * Exposes a pin as ISdPin: its name, pin id and number as stored, plus its component, net and
 * mated pin, each wrapped by AdapterFactory. The net and mated pin are found through PinHelper
 * rather than read from the pin. Any related object that is missing comes back as null instead of
 * being adapted.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

using Rt_SystemDesign;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class PinAdapter : ParametrizedObjectAdapter<Pin>, ISdPin
    {
        internal PinAdapter(Pin adaptedObject)
            : base(adaptedObject)
        {
        }

        public string GetName()
        {
            return AdaptedObject.Name;
        }

        public string GetPinId()
        {
            return AdaptedObject.PinId;
        }

        public string GetNumber()
        {
            return AdaptedObject.Number;
        }

        public ISdComponent GetComponent()
        {
            // A null component is returned as null without calling the factory, so AdapterFactory
            // is never asked to adapt null.
            return AdaptedObject.Component == null ? null : AdapterFactory.GetAdapter<ISdComponent>(AdaptedObject.Component);
        }

        public ISdNet GetNet()
        {
            var net = PinHelper.GetNet(AdaptedObject);
            return net == null ? null : AdapterFactory.GetAdapter<ISdNet>(net);
        }

        public ISdPin GetMatedPin()
        {
            var mated = PinHelper.GetMatedPin(AdaptedObject);
            return mated == null ? null : AdapterFactory.GetAdapter<ISdPin>(mated);
        }
    }
}
