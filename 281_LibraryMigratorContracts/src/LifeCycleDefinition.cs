/*
 * Wraps a life cycle definition object: it exposes the GUID and HRID, finds the initial state, and
 * compares instances by GUID so that matching definitions are equal in lists and hash-based
 * collections.
 */
using Rt_EDMS;

namespace LibraryMigrator.Contracts
{
    public class LifeCycleDefinition
    {
        private IULB_LifeCycleDefinition lifeCycleDefinition;

        public string Guid => lifeCycleDefinition.GetGUID();

        public string DisplayValue => lifeCycleDefinition.GetHRID();

        public LifeCycleDefinition(IULB_LifeCycleDefinition lifeCycleDefinition)
        {
            this.lifeCycleDefinition = lifeCycleDefinition;
        }

        public override string ToString()
        {
            return DisplayValue;
        }

        /// <summary>
        /// Walks the stages in order, and each stage's states in order, returning the GUID of the
        /// first state flagged initial. If none is flagged, including when there are no stages, it
        /// throws.
        /// </summary>
        public string GetInitialLifeCycleStateGuid()
        {
            for (int i = 0; i < lifeCycleDefinition.GetStageCount(); i++)
            {
                var stage = lifeCycleDefinition.GetStage(i);
                for (int k = 0; k < stage.GetStateCount(); k++)
                {
                    IULB_LifeCycleState state = stage.GetState(k);
                    if (state.GetIsInitialState())
                    {
                        return state.GetGUID();
                    }
                }
            }

            throw new System.Exception($"Initial state for '{lifeCycleDefinition.GetHRID()}' life cicle definition is not found");
        }

        /// <summary>
        /// Two wrappers are equal when their GUIDs match through Utils.IsSameText, even if they
        /// wrap different objects; anything that is not a LifeCycleDefinition, null included, is
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is LifeCycleDefinition lifeCycleDefinition))
            {
                return false;
            }

            return Utils.IsSameText(this.lifeCycleDefinition.GetGUID(), lifeCycleDefinition.Guid);
        }

        public override int GetHashCode()
        {
            return this.lifeCycleDefinition.GetGUID().GetHashCode();
        }
    }
}
