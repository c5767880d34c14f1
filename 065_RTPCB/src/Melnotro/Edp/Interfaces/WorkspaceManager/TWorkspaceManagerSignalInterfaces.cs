/*
 * Two byte enums. The first has five modification groups numbered 0 to 4, from Component to
 * SystemLevel. The second is a level that is either Off at 0, the default, or On at 1.
 */
namespace Melnotro.Edp.Interfaces.WorkspaceManager
{
    public enum TModificationGroup : byte
    {
        eModificationGroup_Component = 0,
        eModificationGroup_Net,
        eModificationGroup_Parameter,
        eModificationGroup_ClassCluster,
        eModificationGroup_SystemLevel
    }

    public enum TModificationLevel : byte
    {
        eModificationLevel_Off = 0,
        eModificationLevel_On
    }
}
