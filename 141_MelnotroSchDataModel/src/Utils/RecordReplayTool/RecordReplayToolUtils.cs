using Melnotro.Sch.Base.Utils;
using RT_ClientServerInterface;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Utils.RecordReplayTool
{
    /// <summary>
    /// Records the user's selection changes into the host's macro while it records (state 2), as the
    /// object dragger records its drags: the action, with the object's unique id as its parameters.
    /// </summary>
    public static class RecordReplayToolUtils
    {
        public static void AddRecord(string action, IGraphicalObject graphicalObject)
        {
            IMacroManager macroManager = IoCProvider.ResolveOptional<IClient>()?.GetMacroManager();
            if (macroManager == null || (int)macroManager.GetState() != 2)
                return;

            macroManager.AddRecord(IoCProvider.Resolve<IServerModule>().GetModuleName(), action, graphicalObject?.GetState_UniqueId() ?? string.Empty);
        }
    }
}
