/*
 * Wraps construction of a checker for a source document and a call to its Run in one static entry
 * point.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DiffPairsConnectionChecker
    {
        public static void CheckForMisconnectedDifferentialPairs(SourceDocument aDocument)
        {
            DiffPairsConnectionChecker checker = new DiffPairsConnectionChecker(aDocument);
            checker.Run();
        }

        public DiffPairsConnectionChecker(SourceDocument aDocument) 
        {
        }

        public void Run()
        {
        }
    }
}
