/*
 * Turns a generic schematic parameter into an image parameter. It builds a SchDataImageParameter
 * with a null first argument and the image-parameter object id, copies the source's fields onto it
 * with CopyFieldsTo, then reads the three save indices from the source and sets them on the
 * result.
 */
using Melnotro.DotNetSupport;
using Melnotro.Sch.DataModel.Objects.ObjectsHandling;
using Melnotro.Sch.DataModel.Cylelor;
using Melnotro.Sch.DataModel.Sheets;
using Melnotro.Sch.DataModel.Symbol;
using Melnotro.Sch.DataModel.Utils;
using Rt_Schematic;
using RT_SchDataModel.Parameter;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using Rt_ASCII;
using rt_context;
using RT_SchDataModel;
using ISchDataObject = RT_SchDataModel.ISchDataObject;

namespace Melnotro.Sch.DataModel.ImportExport
{
    public static class ImportExportUtils
    {
        public static ISchDataImageParameter CreateImageParameterFromParameter(ISchDataParameter parameter)
        {
            SchDataImageParameter result = new(null, TObjectId.eImageParameter);
            parameter.CopyFieldsTo(result);
            result.SetOwnerIndexForSaveAdditionalList(parameter.GetOwnerIndexForSaveAdditionalList());
            result.SetOwnerIndexForSave(parameter.GetOwnerIndexForSave());
            result.SetIndexInSheetForSave(parameter.GetIndexInSheetForSave());
            return result;
        }
    }
}
