using RT_MBA2.SDK;

namespace DXP.Extensibility
{
    /// <summary>
    /// Calls on an assembly document of the SDK given as an argument.
    /// </summary>
    public static class IMBA2_SDK_DocumentHelper
    {
        public static IMBA2_SDK_DataModel GetDataModel(IMBA2_SDK_Document document) => document.GetDataModel();
    }
}
