using Melnotro.Edp.Classes.Multithread;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal partial class Project
    {
        /// <summary>
        /// Whether documents are compiled and elaborated as parallel tasks. It is the WSM product
        /// feature; Multithreaded.ForLoop still runs the loop in order when the system's
        /// multithreading feature is off.
        /// Open question: another version may also read the user option
        /// RT_FeatureNames.Consts.cOptionMultiThreadedCompilation ("System.Multithreading.Compiler").
        /// </summary>
        public bool UseMultiThreadedCompilation()
        {
            return EDP.GlobalVars.ProductFeatures.GetWSMFeatures().GetMultiThreadedCompilation();
        }

        /// <summary>
        /// Calls the action for every index from low to high (both inclusive), as parallel tasks
        /// when multithreading is on. A task's exception is raised again here after all tasks end.
        /// </summary>
        protected void ParallelForLoop(int aLowInclusive, int aHighInclusive, System.Action<int> aAction)
        {
            Multithreaded.ForLoop(aLowInclusive, aHighInclusive, aAction);
        }
    }
}
