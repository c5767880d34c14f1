/*
 * Contract for exporting or importing a data object through a supplied serializer.
 */
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.FileFormats;

public interface IFileFormat
{
    void ExportToFile(ISchDataSerializer serializer, ISchDataObject obj);

    void ImportFromFile(ISchDataSerializer serializer, ISchDataObject obj);
}
