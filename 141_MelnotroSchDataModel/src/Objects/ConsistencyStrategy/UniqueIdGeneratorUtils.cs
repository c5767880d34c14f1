/*
 * Works out which schematic handle an object maps to, and whether an object is the last child on
 * its sheet that carries a given handle. The sheet scan calls GetSchHandleForMapping without a
 * context, so sheets never match there.
 */
using System.Linq;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using RT_Workspace;
using Rt_Schematic;
using RT_SchDataModel;
// ReSharper disable DuplicateSwitchCaseBranch

namespace Melnotro.Sch.DataModel.Objects.ConsistencyStrategy;

public static class UniqueIdGeneratorUtils
{
    public static bool IsOnlyOrLastObjectWithGivenSchHandle(IUniqueIdGenerator generator, string schHandle, ISchDataObject dataObject)
    {
        if (schHandle.Length == 0)
            return false;

        if (dataObject is ISchDataSheet)
            return true;

        if (dataObject.GetOwnerContainer() is ISchDataSheet parent && parent.Count() != 0)
        {
            // Scanning from the end makes the first match the last child with that handle; the
            // answer is whether that child is this object.
            for (var i = parent.Count() - 1; i >= 0; i--)
            {
                var child = parent.GetAt(i);
                var childSchHandle = GetSchHandleForMapping(child, null);

                if (childSchHandle.Length == 0) //cannot generate any schHandle for given object
                    continue;

                // A child matches by its computed handle or, failing that, by the handle the
                // generator has already mapped to its unique id.
                if (!schHandle.Equals(childSchHandle) &&
                    !(generator.TryGetSchHandleByUniqueIdMapping(child.GetUniqueId(), out childSchHandle) &&
                      schHandle.Equals(childSchHandle)))
                    continue;

                return ReferenceEquals(dataObject, child);
            }
        }

        return false;

    }

    public static string GetSchHandleForMapping(ISchDataObject dataObject, IFixUniqueIdsContext? context)
    {
        // Only a context supplies the sheet name, so a sheet without one gets an empty handle, as
        // do embedded multipart package components and all other objects.
        return dataObject switch
        {
            ISchDataSheet sheet when context != null => SchDataUtils.EncodeHandle(context.SheetName, sheet.GetUniqueId()),
            ISchDataComponent component when component.GetComponentKind() != TComponentKind.eComponentKind_MultipartPackageEmbedded => component.GetHandle(),
            ISchDataSheetSymbol sheetSymbol when sheetSymbol.GetObjectID() == TObjectId.eSheetSymbol => sheetSymbol.GetHandle(),
            _ => string.Empty,
        };
    }
}
