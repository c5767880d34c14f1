using RT_MBA;
using RT_MBA.DataModel;

namespace DXP.Extensibility
{
    /// <summary>
    /// Calls on a multi-board assembly document given as an argument.
    /// </summary>
    public static class IMBA_ServerDocumentHelper
    {
        public static IMBA_DocumentDataModel GetState_DataModel(IMBA_ServerDocument document) => document.GetState_DataModel();
    }
}
