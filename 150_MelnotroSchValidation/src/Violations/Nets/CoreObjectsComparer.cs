/*
 * Orders (name, object) pairs by the name alone, using AlphaNumericComparatorFast.CompareStr. The
 * CoreObject part plays no role, so pairs with equal names compare as equal. Instance is a shared
 * comparer that holds no state.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.Validation;
using Melnotro.Sch.Validation.Violations;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    internal class CoreObjectsComparer : IComparer<(string, CoreObject)>
    {
        public static readonly CoreObjectsComparer Instance = new CoreObjectsComparer();

        public int Compare((string, CoreObject) obj1, (string, CoreObject) obj2)
        {
            return AlphaNumericComparatorFast.CompareStr(obj1.Item1, obj2.Item1);
        }
    }
}
