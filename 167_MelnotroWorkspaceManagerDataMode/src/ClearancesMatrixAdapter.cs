/*
 * Exposes a ClearancesMatrix model object as IClearancesMatrix, pairing each count with an indexed
 * getter over the model's Rules and Scopes collections.
 */
using Basic;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ClearancesMatrixAdapter : ConnectiveAdapter, IClearancesMatrix
    {
        public ClearancesMatrixAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }
        ClearancesMatrix AdaptedObject { get { return GetAdaptedObject<ClearancesMatrix>(); } }

        public IClearancesMatrixRule DM_Rule(int argIndex)
        {
            // Rule elements are cast to ClearancesMatrixRule before wrapping. The index goes to
            // the collection unchecked, so only indexes below DM_RulesCount can address an
            // element.
            BasicUtils.ObjectSupports<IClearancesMatrixRule>((ClearancesMatrixRule)AdaptedObject.Rules[argIndex],
                                                             out IClearancesMatrixRule result);
            return result;
        }

        public int DM_RulesCount()
        {
            return AdaptedObject.Rules.Count;
        }

        public bool DM_SameNetClearances()
        {
            return AdaptedObject.SameNetClearances;
        }

        public IClearancesMatrixScope DM_Scope(int argIndex)
        {
            // Scopes follow the same pattern, with each element cast to ClearancesMatrixScope.
            BasicUtils.ObjectSupports<IClearancesMatrixScope>((ClearancesMatrixScope)AdaptedObject.Scopes[argIndex],
                                                              out IClearancesMatrixScope result);
            return result;
        }

        public int DM_ScopesCount()
        {
            return AdaptedObject.Scopes.Count;
        }
    }
}
