/*
 * Exposes a single parameter as ISdParameter; its value can be read and written, while its name
 * can only be read.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class ParameterAdapter : BaseAdapter<Parameter>, ISdParameter
    {
        internal ParameterAdapter(Parameter adaptedObject)
            : base(adaptedObject)
        {
        }

        public string GetName()
        {
            return AdaptedObject.Name;
        }

        public string GetValue()
        {
            return AdaptedObject.Value;
        }

        public void SetValue(string argValue)
        {
            // Assigns directly to the wrapped parameter, so the new value is visible through every
            // other reference to that parameter.
            AdaptedObject.Value = argValue;
        }
    }
}
