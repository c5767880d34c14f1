/*
 * Converts view modes in both directions between the ActiveBOM enum and the RT_BOM2 enum, as
 * extension methods. The mapping is one-to-one over the three values Base, ParametricVariant and
 * MultiAssemblyVariant.
 */
using System;

namespace Melnotro.ActiveBOM.Proxy
{
    public static class ActiveBomViewModeConverter
    {
        public static ActiveBomViewMode ToBOMViewMode(this RT_BOM2.TActiveBomViewMode viewMode)
        {
            switch (viewMode)
            {
                case RT_BOM2.TActiveBomViewMode.Base:
                    return ActiveBomViewMode.Base;
                case RT_BOM2.TActiveBomViewMode.ParametricVariant:
                    return ActiveBomViewMode.ParametricVariant;
                case RT_BOM2.TActiveBomViewMode.MultiAssemblyVariant:
                    return ActiveBomViewMode.MultiAssemblyVariant;
                default:
                    // Any value outside the three known modes, such as an undefined cast integer,
                    // throws ArgumentOutOfRangeException with the value's text as the message.
                    throw new ArgumentOutOfRangeException(nameof(viewMode), viewMode.ToString());
            }
        }

        public static RT_BOM2.TActiveBomViewMode ToEDPViewMode(this ActiveBomViewMode viewMode)
        {
            switch (viewMode)
            {
                case ActiveBomViewMode.Base:
                    return RT_BOM2.TActiveBomViewMode.Base;
                case ActiveBomViewMode.ParametricVariant:
                    return RT_BOM2.TActiveBomViewMode.ParametricVariant;
                case ActiveBomViewMode.MultiAssemblyVariant:
                    return RT_BOM2.TActiveBomViewMode.MultiAssemblyVariant;
                default:
                    // The reverse conversion rejects unknown values in the same way.
                    throw new ArgumentOutOfRangeException(nameof(viewMode), viewMode.ToString());
            }
        }
    }
}
