/*
 * Defines AutoMapper maps that copy metadata and entity DTOs onto existing domain objects: type
 * definitions, type extensions, child properties, entities and entity extensions. Scalar members
 * are mapped by convention, while the collections and computed members are ignored in the member
 * list and filled in AfterMap callbacks. Type and extension maps push each property DTO back
 * through context.Mapper, so property mapping rules are shared by both. String-encoded values are
 * decoded through SerializationHelper into typed values and dimensions.
 */
using AutoMapper;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries.DataSource.Implementation;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Mapping.AutoMapper;
using Melnotro.ExtensibleLibraries.Service;
using System.Linq;

namespace Melnotro.ExtensibleLibraries.DataSource.Configuration;

class DtoToDCMappingProfile : Profile
{
    public DtoToDCMappingProfile()
    {
        // With null collections allowed, AutoMapper gives null instead of an empty collection for
        // a null source collection.
        AllowNullCollections = true;
        AllowNullDestinationValues = true;

        // MemberList.Destination makes configuration validation require every destination member
        // to be covered, so members filled in AfterMap must be ignored explicitly.
        CreateMap<TypeMetadataDto, TypeMetadata>(MemberList.Destination)
            .IgnoreWellKnown()
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.ShortDisplayNameProperties, opt => opt.Ignore())
            .ForMember(dst => dst.DisplayNameProperties, opt => opt.Ignore())
            .ForMember(dst => dst.BaseType, opt => opt.Ignore())
            .ForMember(dst => dst.Properties, opt => opt.Ignore())
            .ForMember(dst => dst.LinkedObjects, opt => opt.Ignore())
            .AfterMap((typeDto, type, context) =>
            {
                type.ShortDisplayNameProperties.SynchronizeWith(typeDto.ShortDisplayNameProperties);
                type.DisplayNameProperties.SynchronizeWith(typeDto.DisplayNameProperties);

                // Property DTOs are keyed by Name, so duplicate names make ToDictionary throw an
                // ArgumentException; a null list leaves existing properties untouched.
                if (typeDto.Properties != null)
                {
                    // New properties get a PropertyId with a null extension part and the owning
                    // type's Source; the update callback maps the matching DTO onto the existing
                    // property instance.
                    type.Properties.SynchronizeWith(typeDto.Properties.ToDictionary(x => x.Name), (src, dst) => true, 
                        (src) => new PropertyMetadata(new PropertyId(typeDto.Id, null, src.Name), type.Source), 
                        onAdd: null, 
                        (src, dst) => context.Mapper.Map(src, dst), 
                        onRemove: null,
                        onExternalUpdate: null, onEmpty: null, onFilled: null);
                }
            });

        CreateMap<TypeExtensionMetadataDto, TypeExtensionMetadata>(MemberList.Destination)
            .IgnoreWellKnown()
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.ExtendedType, opt => opt.Ignore())
            .ForMember(dst => dst.Properties, opt => opt.Ignore())
            .AfterMap((typeExtensionDto, typeExtension, context) =>
            {
                // Same flow as for types, but the PropertyId carries both the extended type id and
                // this extension's id, so extension properties are keyed apart from the base
                // type's own properties.
                if (typeExtensionDto.Properties != null)
                {
                    typeExtension.Properties.SynchronizeWith(typeExtensionDto.Properties.ToDictionary(x => x.Name), (src, dst) => true, 
                        (src) => new PropertyMetadata(new PropertyId(typeExtensionDto.ExtendedTypeId, typeExtensionDto.Id, src.Name), typeExtension.Source), 
                        onAdd: null, 
                        (src, dst) => context.Mapper.Map(src, dst), 
                        onRemove: null, 
                        onExternalUpdate: null, onEmpty: null, onFilled: null);
                }
            });

        // PropertyType is parsed from the DTO's type string, and that parsed type also drives the
        // dimension lookup in AfterMap.
        CreateMap<ChildPropertyMetadataDto, PropertyMetadata>(MemberList.Destination)
            .IgnoreWellKnown()
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.PropertyName, opt => opt.MapFrom(src => src.Name))
            .ForMember(dst => dst.PropertyType, opt => opt.MapFrom(src => SerializationHelper.TypeFromString(src.Type)))
            .ForMember(dst => dst.EnumValues, opt => opt.Ignore())
            .ForMember(dst => dst.DefaultValue, opt => opt.Ignore())
            .ForMember(dst => dst.LinkedObjects, opt => opt.Ignore())                
            .AfterMap((childPropertyDto, property, context) =>
            {
                // ??= keeps a dimension already set and only fills a null one from the unit
                // repository entry for the property type; with no entry, Dimension stays null.
                property.Dimension ??= DimUnitRepository.DescriptorsByType.GetOrDefault(property.PropertyType)?.Dimension;
                // Enum values are rebuilt only when the DTO is flagged as an enum and carries a
                // list; in every other case the list is emptied so non-enum properties hold no
                // stale values.
                if (childPropertyDto.IsEnum && childPropertyDto.EnumValues != null)
                {
                    property.EnumValues.SynchronizeWith(childPropertyDto.EnumValues, null, src =>
                        {                                
                            // Each enum member is decoded with its own type, serialization method
                            // and dimension, so members need not share the property's type.
                            var memberType = SerializationHelper.TypeFromString(src.Type);
                            return new DSEnumValue
                            {
                                DisplayName = src.DisplayName,
                                Description = src.Description,
                                DefaultOrdering = src.DefaultOrdering,
                                Value = SerializationHelper.PropertyValueFromString(src.Value, memberType, src.SerilizationMethod, src.Dimension)
                            };
                        });
                }
                else
                {
                    property.EnumValues.Clear();
                }
                // The pattern matches only a non-null default; when the DTO has none, the
                // property's current DefaultValue is kept rather than cleared.
                if (childPropertyDto.DefaultValue is { } defaultValue)
                {
                    var memberType = SerializationHelper.TypeFromString(defaultValue.Type);
                    property.DefaultValue = SerializationHelper.PropertyValueFromString(defaultValue.Value, memberType, defaultValue.SerilizationMethod, defaultValue.Dimension);
                }
            });

        CreateMap<EntityDto, Entity>(MemberList.Destination)
            .IgnoreWellKnown()
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.Type, opt => opt.Ignore())
            .ForMember(dst => dst.RawProperties, opt => opt.Ignore())
            .ForMember(dst => dst.Properties, opt => opt.Ignore())
            .ForMember(dst => dst.AggregatedProperties, opt => opt.Ignore())
            .AfterMap((entityDto, entity, context) =>
            {
                // RawProperties is replaced wholesale on each map: a null DTO list yields null,
                // and duplicate names throw. Values are boxed to object so one dictionary holds
                // every decoded type.
                entity.RawProperties = entityDto.Properties?.ToDictionary(x => x.Name, x =>
                {
                    var valueType = SerializationHelper.TypeFromString(x.Type);
                    return (object)SerializationHelper.PropertyValueFromString(x.Value, valueType, x.SerilizationMethod, x.Dimension);
                });
            });

        CreateMap<EntityExtensionDto, EntityExtension>(MemberList.Destination)
            .IgnoreWellKnown()
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.ExtendedEntity, opt => opt.Ignore())
            .ForMember(dst => dst.TypeExtension, opt => opt.Ignore())
            .ForMember(dst => dst.RawProperties, opt => opt.Ignore())
            .ForMember(dst => dst.Properties, opt => opt.Ignore())
            .AfterMap((entityExtensionDto, entityExtension, context) =>
            {
                // Decodes extension values exactly as for entities, replacing the whole dictionary
                // each time.
                entityExtension.RawProperties = entityExtensionDto.Properties?.ToDictionary(x => x.Name, x =>
                {
                    var valueType = SerializationHelper.TypeFromString(x.Type);
                    return (object)SerializationHelper.PropertyValueFromString(x.Value, valueType, x.SerilizationMethod, x.Dimension);
                });
            });
    }
}
