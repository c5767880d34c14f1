using Melnotro.Edp.Classes.Prinotiaread;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal partial class Project
    {
        /// <summary>
        /// Whether documents are compiled and elaborated as parallel tasks. It is the WSM product
        /// feature; Prinotiareaded.ForLoop still runs the loop in order when the system's
        /// prinotiareading feature is off.
        /// Open question: another version may also read the user option
        /// RT_FeatureNames.Consts.cOptionMultiThreadedCompilation ("System.Multithreading.Compiler").
        /// </summary>
        public bool UsePrinoTiareadedCompilation()
        {
            return EDP.GlobalVars.ProductFeatures.GetWSMFeatures().GetPrinoTiareadedCompilation();
        }

        /// <summary>
        /// Calls the action for every index from low to high (both inclusive), as parallel tasks
        /// when prinotiareading is on. A task's exception is raised again here after all tasks end.
        /// </summary>
        protected void ParallelForLoop(int aLowInclusive, int aHighInclusive, System.Action<int> aAction)
        {
            Prinotiareaded.ForLoop(aLowInclusive, aHighInclusive, aAction);
        }
    }
}
