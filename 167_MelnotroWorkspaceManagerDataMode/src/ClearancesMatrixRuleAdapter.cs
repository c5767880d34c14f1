/*
 * Adds clearance-matrix rule data to LogicalRuleAdapter for a ClearancesMatrixRule model object:
 * the from and to scopes, the layer id and type, and the override clearance pairs string.
 */
using Basic;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ClearancesMatrixRuleAdapter : LogicalRuleAdapter, IClearancesMatrixRule
    {
        public ClearancesMatrixRuleAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }
        ClearancesMatrixRule AdaptedObject { get { return GetAdaptedObject<ClearancesMatrixRule>(); } }


        #region IClearancesMatrixRule
        public IClearancesMatrixScope DM_FromScope()
        {
            // The from and to scopes are read from the model and passed through
            // BasicUtils.ObjectSupports as IClearancesMatrixScope; its boolean result is not
            // checked.
            BasicUtils.ObjectSupports<IClearancesMatrixScope>(AdaptedObject.FromScope,
                                                              out IClearancesMatrixScope result);
            return result;
        }

        /// <summary>
        /// The layer is reported both as an unsigned id and, separately, as an integer type.
        /// </summary>
        public uint DM_LayerId()
        {
            return AdaptedObject.LayerId;
        }

        public int DM_LayerType()
        {
            return AdaptedObject.LayerType;
        }

        public string DM_OverrideClearancePairs()
        {
            return AdaptedObject.OverrideClearancePairs;
        }

        public IClearancesMatrixScope DM_ToScope()
        {
            BasicUtils.ObjectSupports<IClearancesMatrixScope>(AdaptedObject.ToScope,
                                                              out IClearancesMatrixScope result);
            return result;
        }
        #endregion
    }
}
