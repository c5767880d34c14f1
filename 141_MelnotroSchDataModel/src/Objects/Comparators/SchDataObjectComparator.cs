using System.Collections.Generic;
using Melnotro.Sch.Interfaces;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects.Comparators;

/// <summary>
/// This comparator is used in <see cref="SchDataUtils.WriteDataToStream(IDocumentStreamMapping,IFolder,ISchSheet,string)"/> .
/// </summary>
/// <remarks>
/// We need this comparator instead of usual CreationOrder because all
/// components must be serialized first to guarantee correct order of
/// child entries in parameters deserialization: For MP (or embedded) component we have
/// default subcomponent entry, his parameters and parameters of the owner component. But
/// after the deserialization those parameters sets are swapped, because Multipart component manager
///  loads child entry into parameter manager that belongs to owner component.
/// </remarks>
/// <seealso cref="SchDataUtils.GetBinaryCodeForObject(RT_SchDataModel.ISchDataObject)"/>
public class SchDataObjectComparator : IComparer<ISchDataObject>
{
    public int Compare(ISchDataObject? x, ISchDataObject? y)
    {
        var xCode = SchDataUtils.GetBinaryCodeForObject(x!);
        var yCode = SchDataUtils.GetBinaryCodeForObject(y!);

        //serialize components first, then other objects

        const int componentPinIdLimiter = 225;
        // When either code is above the limit, the difference of codes decides, so lower codes,
        // components included, sort first.
        if (xCode > componentPinIdLimiter || yCode > componentPinIdLimiter)
            return xCode - yCode;

        // When both codes are at or below the limit, the owner's save index keeps their relative
        // order.
        return x!.GetOwnerIndexForSave() - y!.GetOwnerIndexForSave();
    }
}
