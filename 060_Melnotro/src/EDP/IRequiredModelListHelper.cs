using Rt_ComponentLibrary;

namespace EDP
{
    /// <summary>
    /// Calls on the required models of a component set given as an argument.
    /// </summary>
    public static class IRequiredModelListHelper
    {
        public static IRequiredModel FindOrCreate(IRequiredModelList list, string modelKind) => list.FindOrCreate(modelKind);

        public static IRequiredModel AddForModelKind(IRequiredModelList list, string modelKind) => list.AddForModelKind(modelKind);
    }
}
