/*
 * Places a virtual parameter beside a component. The snap line starts at the centre of the
 * component's body. The label is placed above the body when most pins are horizontal, and to its
 * left otherwise. Create builds a fresh data object tied to the given container's data object and
 * initializes the wrapper before returning it.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Dxp.Interfaces;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.VirtualParameters
{
    /// <summary>
    /// A specific virtual parameter for component.
    /// </summary>
    public class SchComponentVirtualParameter : SchVirtualParameter
    {
        protected SchComponentVirtualParameter(SchBasicContainer owner, SchDataVirtualParameter dataObject)
            : base(owner, dataObject)
        {
        }

        /// <summary>
        /// Creates a new instance of class SchComponentVirtualParameter.
        /// </summary>
        public static SchComponentVirtualParameter Create(SchBasicContainer container)
        {
            // The new data object has no parent data object. Its owner container is the given
            // container's data object, or null, and its in-container flag records whether a
            // container was given.
            SchDataVirtualParameter dataObject = new SchDataVirtualParameter(null, TObjectId.eVirtualParameter);
            dataObject.SetOwnerContainer(container?.DataObject);
            dataObject.SetInContainer(container != null);
            SchComponentVirtualParameter schComponentVirtualParameter = new SchComponentVirtualParameter(container, dataObject);
            schComponentVirtualParameter.Init();
            return schComponentVirtualParameter;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchBasicContainer);
        }

        protected override TLocation GetBeginSnapPoint()
        {
            SchComponent schComponent = Owner as SchComponent;
            // The body rectangle leaves out parameters, designators, implementation parameter
            // objects and hidden objects. Its centre is taken downward from Top, so Top is the
            // upper edge: Left 0, Top 500, width 1000, height 400 gives (500, 300).
            Basic.TCoordRect tCoordRect = new BrExcludeObjectSetAndHiddenObjects(schComponent, new TObjectSet(TObjectId.eParameter, TObjectId.eDesignator, TObjectId.eImplementationParameterObject)).Calculate();
            return new TLocation
            {
                X = tCoordRect.Left + tCoordRect.Width() / 2,
                Y = tCoordRect.Top - tCoordRect.Height() / 2
            };
        }

        protected override TLocation CalculateLocation()
        {
            // An owner that is not a component leaves the current location unchanged.
            if (!(Owner is SchComponent schComponent))
            {
                return GetState_Location();
            }

            int verticalPinCount = 0;
            int horizontalPinCount = 0;
            int state_PinsForAllParts_ForCurrentMode_Count = schComponent.GetState_PinsForAllParts_ForCurrentMode_Count();
            // Pins at 0° or 180° count as horizontal; every other orientation counts as vertical.
            for (int i = 0; i < state_PinsForAllParts_ForCurrentMode_Count; i++)
            {
                ISchPin state_Pins_Pin = schComponent.GetState_Pins_Pin(i);
                if (state_Pins_Pin.GetState_Orientation() == TRotationBy90.eRotate0 || state_Pins_Pin.GetState_Orientation() == TRotationBy90.eRotate180)
                {
                    horizontalPinCount++;
                }
                else
                {
                    verticalPinCount++;
                }
            }

            // Unlike the snap point, this rectangle still includes parameters; it leaves out only
            // designators, implementation parameter objects and hidden objects.
            BrExcludeObjectSetAndHiddenObjects brExcludeObjectSetAndHiddenObjects = new BrExcludeObjectSetAndHiddenObjects(schComponent, new TObjectSet(TObjectId.eDesignator, TObjectId.eImplementationParameterObject));
            Basic.TCoordRect tCoordRect = brExcludeObjectSetAndHiddenObjects.Calculate();
            TLocation result = default(TLocation);
            // Only a strict majority of horizontal pins puts the label above. Ties and pinless
            // components go to the left branch. Example: Left 0, width 1000, Top 500, label width
            // 200, gap 10 gives (400, 510).
            if (horizontalPinCount > verticalPinCount)
            {
                result.X = tCoordRect.Left + tCoordRect.Width() / 2 - TextLabel.GetState_XSize() / 2;
                result.Y = tCoordRect.Top + GapSize;
            }
            else
            {
                // The label's right edge ends GapSize before the body's left edge. Its Y is the
                // body's vertical centre raised by half the label height.
                result.X = tCoordRect.Left - TextLabel.GetState_XSize() - GapSize;
                result.Y = tCoordRect.Top - tCoordRect.Height() / 2 + TextLabel.GetState_YSize() / 2;
            }

            return result;
        }
    }
}
