using System;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.FileFormats;

/// <summary>
/// The version 4 object layout (the older sheets' fixed field order) is not in this build: no
/// V4 file or caller that selects V4 is in the tree. Each object refuses, as the other formats
/// refuse an object type or version they do not support.
/// </summary>
public sealed class FileFormatV4 : IFileFormat
{
    public void ExportToFile(ISchDataSerializer serializer, ISchDataObject obj)
        => throw new NotSupportedException($"Export of object type {obj.GetObjectID()} in file format V4 is not supported");

    public void ImportFromFile(ISchDataSerializer serializer, ISchDataObject obj)
        => throw new NotSupportedException($"Import of object type {obj.GetObjectID()} in file format V4 is not supported");
}
