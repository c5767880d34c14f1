/*
 * Looks up the default BOM parameter ID whose table name matches the given name under
 * StringUtils.SameText, falling back to eParameter_None when none does.
 */
using DXP;

using RT_BOM;

namespace Melnotro.WorkspaceManager.Core
{
    public static class BOMHelpers
    {
        public const TDefaultParameterID DefaultParameterIDFirst = (TDefaultParameterID)0;

        public static TDefaultParameterID BOMDefaultParamNameToID(string paramName)
        {
            TDefaultParameterID comparison = DefaultParameterIDFirst;
            // IDs 0 to 46 inclusive are tried in order, so the first matching entry wins.
            while ((int)comparison <= 46)
            {
                if (DXP.StringUtils.SameText(paramName, RT_BOM.Consts.cDefaultParametersByID[comparison]))
                {
                    return comparison;
                }
                comparison++;
            }
            return TDefaultParameterID.eParameter_None;
        }
    }
}
