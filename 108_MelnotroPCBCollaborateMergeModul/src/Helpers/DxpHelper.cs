/*
 * Reports whether a host document is a PCB by exact, case-sensitive kind comparison; a null
 * document yields false.
 */
using RT_ClientServerInterface;

namespace Melnotro.PCB.CollaborateMerge.Module.Helpers;

internal static class DxpHelper
{
    internal static bool IsPcbDocument(IServerDocument? document)
    {
        if (document == null)
        {
            return false;
        }
        return document.GetKind() == "PCB";
    }
}
