/*
 * Gives a container its single virtual parameter, created on first use and updated on later calls.
 * The concrete class is picked from T's simple name, and a newly created parameter is fully
 * positioned. An existing one keeps its position and only refreshes its snap line.
 */
using System;
using SCHInterfaces;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.VirtualParameters
{
    /// <summary>
    /// An implementation defines the behavior of container holding virtual parameter. 
    /// </summary>
    /// <remarks>
    /// This implementation is for all of the container, e.g. SchWire.
    /// </remarks>
    public class SchVirtualParameterContainerImplementation<T> : ISchVirtualParametersContainer where T : SchVirtualParameter
    {
        private ISchVirtualParameter virtualParameter;

        public void AddOrModifyVirtualParameter(ISch_BasicContainer container, string text, uint color, bool isHidden)
        {
            bool parameterCreated = false;
            if (virtualParameter == null)
            {
                // T's name is compared case-insensitively. A T that matches none of the three
                // names leaves the field null, and the null-conditional calls below then do
                // nothing.
                if (typeof(T).Name.Equals("SchWireVirtualParameter", StringComparison.OrdinalIgnoreCase))
                {
                    virtualParameter = SchWireVirtualParameter.Create(container as SchBasicContainer);
                }
                else if (typeof(T).Name.Equals("SchComponentVirtualParameter", StringComparison.OrdinalIgnoreCase))
                {
                    virtualParameter = SchComponentVirtualParameter.Create(container as SchBasicContainer);
                }
                else if (typeof(T).Name.Equals("SchPinVirtualParameter", StringComparison.OrdinalIgnoreCase))
                {
                    virtualParameter = SchPinVirtualParameter.Create(container as SchBasicContainer);
                }

                parameterCreated = true;
            }

            // A null text is stored as an empty string.
            virtualParameter?.SetState_Text(text ?? string.Empty);
            virtualParameter?.SetState_BackgroundColor(color);
            virtualParameter?.SetState_IsHidden(isHidden);
            // A new parameter gets full placement. An existing one keeps wherever it was moved,
            // and only its snap line follows the owner.
            if (parameterCreated)
            {
                virtualParameter?.CalculatePosition();
            }
            else
            {
                virtualParameter?.CalculateSnapLines();
            }
        }

        public void ClearVirtualParameter()
        {
            // Dropping the reference means the next AddOrModifyVirtualParameter creates and places
            // a new parameter.
            virtualParameter = null;
        }

        public ISchVirtualParameter GetVirtualParameter()
        {
            return virtualParameter;
        }
    }
}
