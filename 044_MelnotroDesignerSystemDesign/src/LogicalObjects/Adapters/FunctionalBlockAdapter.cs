/*
 * Exposes a functional block's designator, title and source text through ISdFunctionalBlock;
 * parameter access comes from ParametrizedObjectAdapter.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class FunctionalBlockAdapter : ParametrizedObjectAdapter<FunctionalBlock>, ISdFunctionalBlock
    {
        internal FunctionalBlockAdapter(FunctionalBlock adaptedObject)
            : base(adaptedObject)
        {
        }

        public string GetDesignator()
        {
            return AdaptedObject.Designator;
        }

        public string GetTitle()
        {
            return AdaptedObject.Title;
        }

        public string GetSource()
        {
            // Source is returned as a plain string here, whereas the module adapter reads a
            // project name from a source object.
            return AdaptedObject.Source;
        }
    }
}
