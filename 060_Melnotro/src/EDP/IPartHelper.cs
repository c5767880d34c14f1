using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// Calls on a part given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPartHelper
    {
        public static IComponentImplementation DM_CurrentImplementation(IPart part, string argType) => part.DM_CurrentImplementation(argType);

        public static INetItem DM_Pins(IPart part, int argIndex) => part.DM_Pins(argIndex);
    }

    /// <summary>
    /// Calls on a net item (a pin) given as an argument.
    /// </summary>
    public static class INetItemHelper
    {
        public static INet DM_OwnerNetLogical(INetItem netItem) => netItem.DM_OwnerNetLogical();

        public static INet DM_OwnerNetPhysical(INetItem netItem) => netItem.DM_OwnerNetPhysical();
    }

    /// <summary>
    /// Calls on a component implementation given as an argument.
    /// </summary>
    public static class IComponentImplementationHelper
    {
        public static IPart DM_Part(IComponentImplementation implementation) => implementation.DM_Part();
    }

    /// <summary>
    /// Calls on a part's library properties given as an argument.
    /// </summary>
    public static class IPartPropertiesHelper
    {
        public static RT_Library.TLibIdentifierKind DM_LibIdentifierKind(IPartProperties part) => part.DM_LibIdentifierKind();
    }
}
