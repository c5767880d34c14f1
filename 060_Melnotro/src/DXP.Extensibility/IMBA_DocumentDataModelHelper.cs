using RT_MBA.DataModel;

namespace DXP.Extensibility
{
    /// <summary>
    /// Calls on an assembly's data model given as an argument.
    /// </summary>
    public static class IMBA_DocumentDataModelHelper
    {
        public static IMBA_ArrayList GetSuperAssemblies(IMBA_DocumentDataModel dataModel) => dataModel.GetSuperAssemblies();
    }
}
