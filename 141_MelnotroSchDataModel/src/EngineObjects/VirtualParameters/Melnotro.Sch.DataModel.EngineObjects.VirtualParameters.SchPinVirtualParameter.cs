/*
 * Places a virtual parameter at the outer end of a pin. That end is found by moving the pin
 * location along its orientation by the pin length. The snap line starts there, and the label is
 * offset from it by GapSize and, for three of the four orientations, the label width. Create
 * builds a fresh data object tied to the given container's data object and initializes the wrapper
 * before returning it.
 */
using System;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Dxp.Interfaces;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.VirtualParameters
{
    /// <summary>
    /// A specific virtual parameter for pin.
    /// </summary>
    public class SchPinVirtualParameter : SchVirtualParameter
    {
        protected SchPinVirtualParameter(SchBasicContainer owner, SchDataVirtualParameter dataObject) :
            base(owner, dataObject)
        {
        }

        /// <summary>
        /// Creates a new instance of class SchPinVirtualParameter.
        /// </summary>
        public static SchPinVirtualParameter Create(SchBasicContainer container)
        {
            // The new data object has no parent data object. Its owner container is the given
            // container's data object, or null, and its in-container flag records whether a
            // container was given.
            SchDataVirtualParameter dataObject = new SchDataVirtualParameter(null, TObjectId.eVirtualParameter);
            dataObject.SetOwnerContainer(container?.DataObject);
            dataObject.SetInContainer(container != null);
            SchPinVirtualParameter schPinVirtualParameter = new SchPinVirtualParameter(container, dataObject);
            schPinVirtualParameter.Init();
            return schPinVirtualParameter;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchBasicContainer);
        }

        protected override TLocation GetBeginSnapPoint()
        {
            // The snap line starts at the far end of the pin rather than at its location.
            return GetPinLocation(Owner as SchPin);
        }

        protected override TLocation CalculateLocation()
        {
            // An owner that is not a pin leaves the current location unchanged.
            if (!(Owner is SchPin schPin))
            {
                return GetState_Location();
            }

            TLocation pinLocation = GetPinLocation(schPin);
            // At 0° the label sits right of and above the pin end. At 90° and 180° it sits left of
            // the end by its width plus the gap, and above. At 270° it sits left and below.
            // Example: a 0° pin ending at (400,200) with gap 10 gives (410,210).
            switch (schPin.GetState_Orientation())
            {
                case TRotationBy90.eRotate0:
                    pinLocation.X += GapSize;
                    pinLocation.Y += GapSize;
                    break;
                case TRotationBy90.eRotate90:
                    pinLocation.X -= GapSize + TextLabel.GetState_XSize();
                    pinLocation.Y += GapSize;
                    break;
                case TRotationBy90.eRotate180:
                    pinLocation.X -= GapSize + TextLabel.GetState_XSize();
                    pinLocation.Y += GapSize;
                    break;
                case TRotationBy90.eRotate270:
                    pinLocation.X -= GapSize + TextLabel.GetState_XSize();
                    pinLocation.Y -= GapSize;
                    break;
                default:
                    // Only the four quarter-turn orientations are accepted; any other value
                    // throws.
                    throw new ArgumentOutOfRangeException($"Unhandled value for pin orientation: {schPin.GetState_Orientation()}");
            }

            return pinLocation;
        }

        private TLocation GetPinLocation(SchPin pin)
        {
            // Example: location (100,200) and length 300 give (400,200) at 0°, (100,500) at 90°,
            // (-200,200) at 180° and (100,-100) at 270°.
            TLocation state_Location = pin.GetState_Location();
            int state_PinLength = pin.GetState_PinLength();
            switch (pin.GetState_Orientation())
            {
                case TRotationBy90.eRotate0:
                    return new TLocation
                    {
                        X = state_Location.X + state_PinLength,
                        Y = state_Location.Y
                    };
                case TRotationBy90.eRotate90:
                    return new TLocation
                    {
                        X = state_Location.X,
                        Y = state_Location.Y + state_PinLength
                    };
                case TRotationBy90.eRotate180:
                    return new TLocation
                    {
                        X = state_Location.X - state_PinLength,
                        Y = state_Location.Y
                    };
                case TRotationBy90.eRotate270:
                    return new TLocation
                    {
                        X = state_Location.X,
                        Y = state_Location.Y - state_PinLength
                    };
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for pin orientation: {pin.GetState_Orientation()}");
            }
        }
    }
}
