using RT_MBA2.SDK;

namespace DXP.Extensibility
{
    /// <summary>
    /// Calls on an assembly data model of the SDK given as an argument.
    /// </summary>
    public static class IMBA2_SDK_DataModelHelper
    {
        public static IMBA2_SDK_ArrayList GetMates(IMBA2_SDK_DataModel dataModel) => dataModel.GetMates();
    }
}
