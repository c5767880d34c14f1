/*
 * Compares and checks for emptiness two external data sources whose meaningful fields depend on
 * the source type. Local sources are identified by project, and managed ones by project and
 * revision ids.
 */
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

using Rt_SystemDesign;

using System;


namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;

internal static class ExternalDataSourceHelper
{
    internal static bool IsEquals(this ExternalDataSource source1, ExternalDataSource source2)
    {
        // The types are compared first, so sources of different types are unequal, even if one
        // type falls outside the switch.
        if (source1.SourceType != source2.SourceType) return false;

        // Local sources match on SameText of the project. Managed sources need both GUID strings
        // to be equal, and their names are ignored.
        return source1.SourceType switch
        {
            SourceType.Local => source1.SourceProject.SameText(source2.SourceProject),
            SourceType.Managed => source1.ProjectGuid == source2.ProjectGuid && source1.RevisionGuid == source2.RevisionGuid,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// A managed source is empty only when all four of its id and name fields are null or
    /// whitespace. Unknown types throw ArgumentOutOfRangeException here, as they do in IsEquals.
    /// </summary>
    internal static bool IsEmpty(this ExternalDataSource source)
       => source.SourceType switch
       {
           SourceType.Local => string.IsNullOrWhiteSpace(source.SourceProject),
           SourceType.Managed => string.IsNullOrWhiteSpace(source.ProjectGuid) && string.IsNullOrWhiteSpace(source.ProjectName) && string.IsNullOrWhiteSpace(source.RevisionGuid) && string.IsNullOrWhiteSpace(source.RevisionName),
           _ => throw new ArgumentOutOfRangeException()
       };
}
