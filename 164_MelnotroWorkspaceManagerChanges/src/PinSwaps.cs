/*
 * Entry point that builds a PinSwapManager for two projects and runs its pin swap normalization
 * over the ChangeManager.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Changes
{
    static class PinSwaps
    {
        public static void NormalizePinSwapsInChangeManager(ChangeManager aChangeManager, IProject aProject1, IProject aProject2)
        {
            PinSwapManager pinSwapChangeUtil = new PinSwapManager(aChangeManager, aProject1, aProject2);
            pinSwapChangeUtil.Run();
        }
    }
}
