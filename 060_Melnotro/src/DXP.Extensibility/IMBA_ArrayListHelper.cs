using RT_MBA.DataModel;

namespace DXP.Extensibility
{
    /// <summary>
    /// Calls on an assembly's object list given as an argument.
    /// </summary>
    public static class IMBA_ArrayListHelper
    {
        public static IMBA_CoreObjectDataModel GetItems(IMBA_ArrayList list, int index) => list.GetItems(index);
    }
}
