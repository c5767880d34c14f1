/*
 * Gives every adapter over a ParametrizedObject the ISdParametrizedObject members, so derived
 * adapters only add their own getters.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal abstract class ParametrizedObjectAdapter<T>
        : BaseAdapter<T>, ISdParametrizedObject
        where T : ParametrizedObject
    {
        internal ParametrizedObjectAdapter(T adaptedObject)
            : base(adaptedObject)
        {
        }

        public int GetParameterCount()
        {
            return AdaptedObject.ParameterCount;
        }

        public ISdParameter GetParameter(int argIndex)
        {
            // Each call wraps the parameter at that index through AdapterFactory; index checking
            // is left to the object's GetParameter.
            return AdapterFactory.GetAdapter<ISdParameter>(AdaptedObject.GetParameter(argIndex));
        }
    }
}
