using RT_MBA.DataModel;
using RT_MBA.Types;

namespace DXP.Extensibility
{
    /// <summary>
    /// Calls on an assembly's part given as an argument.
    /// </summary>
    public static class IMBA_PartDataModelHelper
    {
        public static TMBAPartType GetPartType(IMBA_PartDataModel part) => part.GetPartType();
    }
}
