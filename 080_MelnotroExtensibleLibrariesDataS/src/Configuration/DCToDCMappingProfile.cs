/*
 * Defines an AutoMapper map from PropertyMetadata to PropertyMetadata for copying metadata, with
 * null source collections and values carried over as null.
 */
using AutoMapper;
using Melnotro.ExtensibleLibraries.DataSource.Implementation;
using Melnotro.Infrastructure.Mapping.AutoMapper;

namespace Melnotro.ExtensibleLibraries.DataSource.Configuration;

internal class DCToDCMappingProfile : Profile
{
    public DCToDCMappingProfile()
    {
        AllowNullCollections = true;
        AllowNullDestinationValues = true;

        CreateMap<PropertyMetadata, PropertyMetadata>(MemberList.Source)
            .ConstructionWithMappingIsNotAllowed();
    }
}
