using RT_MBA2.SDK;

namespace DXP.Extensibility
{
    /// <summary>
    /// Calls on an SDK object list given as an argument.
    /// </summary>
    public static class IMBA2_SDK_ArrayListHelper
    {
        public static IMBA2_SDK_CoreObject GetItems(IMBA2_SDK_ArrayList list, int index) => list.GetItems(index);
    }
}
