/*
 * Converts between Dto projects and parameters and their Edms counterparts; parameters map from
 * Dto or PJS_PROJECTPARAMETER sequences into one IInterfaces collection, and back into a Dto
 * array.
 */
using System.Collections.Generic;
using Melnotro.Sdk.DxpAppServer.ProjectsProxy;
using Rt_EDMS;
using RT_CommonInterfaces;

namespace Melnotro.ProjectDialogs.Interfaces.Mappers;

public interface IEdmsObjectsMapper
{
    IEDMS_ManagedProject ToEdms(Dto.Project project);
    IInterfaces ToEdms(IEnumerable<Dto.ManagedProjectParameter> parameters);
    IInterfaces ToEdms(IEnumerable<PJS_PROJECTPARAMETER> parameters);

    Dto.Project FromEdms(IEDMS_ManagedProject edmsProject);
    Dto.ManagedProjectParameter[] FromEdms(IInterfaces edmsParameters);
}
