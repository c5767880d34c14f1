/*
 * Sorts scope entries through both the untyped IComparer, which forwards to the typed overload,
 * and IComparer<IScopeData>. Scopes are ordered by a chain of tie-breaks: Unassigned before
 * others, then predefined, then ComponentType3DBody, then classes. Only when both sides agree on
 * all four are names compared with AlphaNumericComparator, and the ScopeType value decides between
 * equal names.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Melnotro.Dxp.Classes;

using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.UI.Infrastructure.Comparators
{
    public class ScopeComparer : IComparer, IComparer<IScopeData>
    {
        private readonly AlphaNumericComparator numericComparator = new AlphaNumericComparator(StringComparison.CurrentCulture, false);

        public int Compare(object x, object y)
        {
            // Null or non-scope arguments on either side compare as equal instead of throwing.
            if (x is not IScopeData a)
                return 0;

            if (y is not IScopeData b)
                return 0;

            return Compare(a, b);
        }

        public int Compare(IScopeData x, IScopeData y)
        {
            if (x is null)
                return 0;

            if (y is null)
                return 0;

            if (ReferenceEquals(x, y))
                return 0;

            // Unassigned on top
            if (x.ScopeType == ScopeType.Unassigned && y.ScopeType != ScopeType.Unassigned)
                return -1;

            if (x.ScopeType != ScopeType.Unassigned && y.ScopeType == ScopeType.Unassigned)
                return 1;

            // Predefined
            if (x.IsPredefined && !y.IsPredefined)
                return -1;

            if (!x.IsPredefined && y.IsPredefined)
                return 1;

            // 3D Component type rule
            if (x.ScopeType == ScopeType.ComponentType3DBody && y.ScopeType != ScopeType.ComponentType3DBody)
                return -1;

            if (x.ScopeType != ScopeType.ComponentType3DBody && y.ScopeType == ScopeType.ComponentType3DBody)
                return 1;

            // Class
            if (x.IsClass && !y.IsClass)
                return -1;

            if (!x.IsClass && y.IsClass)
                return 1;

            var result = numericComparator.Compare(x.Name, y.Name);

            // Equal names fall back to the enum's underlying values: 3 for x and 1 for y give 2,
            // placing x after y.
            if (result == 0)
                return (int)x.ScopeType - (int)y.ScopeType;

            return result;
        }
    }
}
