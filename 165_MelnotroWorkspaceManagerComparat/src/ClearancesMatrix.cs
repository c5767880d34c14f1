/*
 * Wraps a clearances matrix and copies all of its data once, in the constructor: the same-net
 * flag, every scope interface as returned, and every rule wrapped through the shared wrapper
 * factory. Nothing is refreshed afterwards, so later changes to the underlying matrix are not
 * seen.
 */
using System.Collections.Generic;
using DXP;
using RT_Workspace;
using RT_PCB;

namespace Melnotro.WorkspaceManager.Comparators;

internal class ClearancesMatrix : DMObject
{
    public IClearancesMatrix ClearancesMatrixIntf { get; private set; }

    public bool SameNetClearances { get; }

    public List<IClearancesMatrixScope> Scopes { get; }

    public DMObjectList Rules { get; }

    public ClearancesMatrix(IClearancesMatrix clearancesMatrix)
        : base(clearancesMatrix)
    {
        ClearancesMatrixIntf = clearancesMatrix;
        SameNetClearances = clearancesMatrix.DM_SameNetClearances();
        Scopes = new List<IClearancesMatrixScope>();
        int scopeCount = clearancesMatrix.DM_ScopesCount();
        for (int i = 0; i < scopeCount; i++)
        {
            IClearancesMatrixScope scope = clearancesMatrix.DM_Scope(i);
            Scopes.Add(scope);
        }

        // The list is tied to OwnerDocument, which resolves through ObjectIntf that the base
        // constructor has already set; the explicit cast throws if the factory hands back a
        // wrapper of another type.
        Rules = new DMObjectList(OwnerDocument);
        int ruleCount = clearancesMatrix.DM_RulesCount();
        for (int j = 0; j < ruleCount; j++)
        {
            ClearancesMatrixRule rule = (ClearancesMatrixRule)WrapperFactory.Instance.GetOrCreateWrapper(clearancesMatrix.DM_Rule(j));
            Rules.Add(rule);
        }
    }
}
