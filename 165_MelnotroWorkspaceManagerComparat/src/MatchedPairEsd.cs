/*
 * Pairs a reference wrapper with the target wrapper it was matched to.
 */
namespace Melnotro.WorkspaceManager.Comparators
{
    internal  struct MatchedPairEsd
    {
        public IWrapperEsd ReferenceObject;
        public IWrapperEsd TargetObject;
    }
}
