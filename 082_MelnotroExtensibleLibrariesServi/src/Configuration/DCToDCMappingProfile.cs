/*
 * Defines an AutoMapper profile that copies one PropertyMetadata onto another. The destination is
 * built from the source Id, well-known members and enum values are skipped during the member copy,
 * and the enum values are then brought in line with the source after mapping.
 */
using AutoMapper;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Mapping.AutoMapper;
using Melnotro.Infrastructure.Serialization.Json;
using Melnotro.ExtensibleLibraries.Service.Security;

namespace Melnotro.ExtensibleLibraries.Service.Configuration
{
    class DCToDCMappingProfile : Profile
    {
        public DCToDCMappingProfile()
        {
            // Null source collections stay null instead of becoming empty collections, and null
            // values may be written to destination members.
            this.AllowNullCollections = true;
            this.AllowNullDestinationValues = true;

            CreateMap<PropertyMetadata, PropertyMetadata>(MemberList.Destination)
                .ConstructUsing(src => new PropertyMetadata(src.Id))
                .IgnoreWellKnown()
                .ForMember(dst => dst.EnumValues, opt => opt.Ignore())
                .AfterMap((srcProperty, dstProperty, context) =>
                {
                    // Enum values are ignored in the member copy above, so this step is the only
                    // place they reach the destination.
                    dstProperty.EnumValues.SynchronizeWith(srcProperty.EnumValues);
                }
            );
        }
    }
}
