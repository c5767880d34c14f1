/*
 * Supplies the undo code with services from the IoC container. RobotManager, AssistantManager and
 * Preferences are resolved once, during static initialization. SimModelCache is resolved on
 * access, and again on each later access while it is still null, so callers must handle a null
 * result.
 */
using Melnotro.Sch.Base.Utils;
using Rt_AdvSim;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Undo
{
    internal static class UndoRedoServices
    {
        private static readonly IRobotManager robotManager;
        private static readonly IAssistantManager assistantManager;
        private static ISimModelCache simModelCache;
        private static readonly IPreferences preferences;

        public static IRobotManager RobotManager { get; } =
            robotManager ?? (robotManager = IoCProvider.ResolveOptional<IRobotManager>());

        public static IAssistantManager AssistantManager { get; } =
            assistantManager ?? (assistantManager = IoCProvider.ResolveOptional<IAssistantManager>());

        public static ISimModelCache SimModelCache =>
            simModelCache ??= IoCProvider.ResolveOptional<ISimSupportServerModule>()?.GetSimModelCacheManager();

        public static IPreferences Preferences { get; } =
            preferences ?? (preferences = IoCProvider.ResolveOptional<IPreferences>());
    }
}
