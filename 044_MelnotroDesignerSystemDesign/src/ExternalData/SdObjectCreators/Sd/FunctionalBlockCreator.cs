/*
 * Creates a functional block from an SD module, copying the designator, title and source; unlike
 * the EDP creator, it sets no source ID.
 */
using System;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Sd
{
    internal static class FunctionalBlockCreator
    {
        internal static FunctionalBlock CreateBlock(ISdModule module, Func<int> getId = null)
        {
            // With no supplier, the block gets ID 0.
            if(getId == null)
                getId = () => 0;

            return new FunctionalBlock(getId())
            {
                Designator = module.GetDesignator(),
                Title = module.GetTitle(),
                Source = module.GetSource()
            };
        }
    }
}
