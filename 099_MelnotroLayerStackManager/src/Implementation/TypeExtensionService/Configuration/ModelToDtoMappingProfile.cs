/*
 * Configures AutoMapper to turn type-extension metadata and its property metadata into DTOs, while
 * localized strings pass through as the same instance. The type map skips Properties during its
 * member pass. Its after-step rebuilds that list by mapping each child through the same mapper, so
 * the property map's own after-step runs for every child. That step turns enum values and default
 * values into serialized strings, each with its type name, serialization method and, for
 * dimensional values, its dimension.
 */
using System.Linq;
using AutoMapper;
using Melnotro.Infrastructure.Globalization;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.ExtensibleLibraries.Service;

namespace Melnotro.LayerStackManager.Implementation.TypeExtensionService.Configuration
{
    internal class ModelToDtoMappingProfile : Profile
    {
        public ModelToDtoMappingProfile()
        {
            // Null source collections and null members map to null instead of becoming
            // AutoMapper's default empty collections.
            AllowNullCollections = true;
            AllowNullDestinationValues = true;

            CreateMap<LString, LString>(MemberList.None).
                ConvertUsing(src => src);

            CreateMap<TypeExtensionMetadata, TypeExtensionMetadataDto>(MemberList.None)
                .ForMember(dst => dst.IsMetadataReadOnly, opt => opt.Ignore())
                .ForMember(dst => dst.Properties, opt => opt.Ignore())
                .AfterMap((typeExtension, typeExtensionDto, context) =>
                {
                    // Each property goes through context.Mapper, so the PropertyMetadata map
                    // below, after-step included, builds every child DTO.
                    typeExtensionDto.Properties = new ChildPropertyMetadataCollection(typeExtension.Properties.Select(p => context.Mapper.Map<ChildPropertyMetadataDto>(p)));
                });

            CreateMap<PropertyMetadata, ChildPropertyMetadataDto>(MemberList.None)
                .ForMember(dst => dst.IsMetadataReadOnly, opt => opt.Ignore())
                .ForMember(dst => dst.Name, opt => opt.MapFrom(src => src.Id.Name))
                .ForMember(dst => dst.Type, opt => opt.MapFrom(src => SerializationHelper.TypeToString(src.PropertyType)))
                .ForMember(dst => dst.EnumValues, opt => opt.Ignore())
                .ForMember(dst => dst.DefaultValue, opt => opt.Ignore())
                .AfterMap((property, childPropertyDto, context) =>
                {
                    // EnumValues is ignored in the member pass, so this branch alone decides it:
                    // null for non-enum properties, a filled collection otherwise.
                    if (!property.IsEnum)
                    {
                        childPropertyDto.EnumValues = null;
                    }
                    else
                    {
                        var enumValues = property.EnumValues.Select(x =>
                        {
                            // The serializer reports the method it used through the out parameter,
                            // and that method is stored beside the string in SerilizationMethod.
                            var serialized = SerializationHelper.PropertyValueToString(x.Value, out var serializationMethod);
                            // Type takes the runtime type of the enum value and falls back to the
                            // declared property type when the value is null. Dimension is set only
                            // for DimValue values, from their unit.
                            var enumValue = new EnumValueDto
                            {
                                DisplayName = x.DisplayName,
                                Description = x.Description,
                                DefaultOrdering = x.DefaultOrdering,
                                Type = SerializationHelper.TypeToString(x.Value?.GetType() ?? property.PropertyType),
                                Value = serialized,
                                SerilizationMethod = serializationMethod,
                                Dimension = x.Value is Data.Dimensional.DimValue dimValue ? dimValue.DimUnit.Dimension : null
                            };
                            return enumValue;
                        });
                        childPropertyDto.EnumValues = new EnumValueCollection(enumValues);
                    }

                    // A null default leaves DefaultValue unset because the member pass ignores it.
                    // Otherwise it is serialized like an enum value, with its type taken from the
                    // runtime value.
                    if (property.DefaultValue is not null)
                    {
                        var serialized = SerializationHelper.PropertyValueToString(property.DefaultValue, out var serializationMethod);
                        childPropertyDto.DefaultValue = new PropertyValueDto
                        {
                            Type = SerializationHelper.TypeToString(property.DefaultValue.GetType()),
                            Value = serialized,
                            SerilizationMethod = serializationMethod,
                            Dimension = property.DefaultValue is Data.Dimensional.DimValue dimValue ? dimValue.DimUnit.Dimension : null
                        };
                    }
                });
        }
    }
}
