/*
 * Loads a sheet file into a new sheet object, picking the serializer and format version from the
 * file kind derived from the file name.
 */
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Subcircuit;

public class LoadUtils
{
    public static ISheet LoadSheet(string path)
    {
        // Returns null when the file name maps to no known serializer, so callers must check for
        // null.
        if (!FileFormatUtils.GetSerializerTypeAndFileFormatVersionFromFileKind(FileFormatUtils.GetFileKindFromFileName(path), out var serializerType, out var version))
        {
            return null;
        }
        var sheet = SchSheet.Create(null);
        SchDataModel2.Instance.ImportSheet(sheet, path, serializerType, version, new SchSheetV5LoadEventHandler(false), out var _);
        return sheet;
    }
}
