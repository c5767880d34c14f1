using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// Calls on a component given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IComponentHelper
    {
        public static IPart DM_SubParts(IComponent component, int argIndex) => component.DM_SubParts(argIndex);
    }
}
