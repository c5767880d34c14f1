/*
 * Converts an attention level to its supplier-link counterpart, matching the members one by one.
 */
using System;
using Melnotro.SupplyChain.Views;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;


namespace Melnotro.Edp.Search.Common.View.Utils
{
    public static class AttentionLevelExtentions
    {

        public static SupplierLinkAttentionLevel ToSupplierLinkAttentionLevel(this AttentionLevel level)
        {
           switch (level)
           {
                case AttentionLevel.Neutral:
                    return SupplierLinkAttentionLevel.Neutral;
                case AttentionLevel.Good:
                    return SupplierLinkAttentionLevel.Good;
                case AttentionLevel.Critical:
                    return SupplierLinkAttentionLevel.Critical;
                case AttentionLevel.Attention:
                    return SupplierLinkAttentionLevel.Attention;
                case AttentionLevel.Unknown:
                    return SupplierLinkAttentionLevel.Unknown;
                // Any value outside the five named members throws instead of falling back to a
                // default.
                default: throw new ArgumentOutOfRangeException("level");
            }

        }
    }
}
