/*
 * Defines AutoMapper mappings that turn transfer objects for type metadata, type extensions, child
 * properties, entities and entity extensions into their domain counterparts. Each map builds or
 * reuses a destination object from the source Id, ignores the collection members, and then fills
 * them in an AfterMap step through SynchronizeWith. Type and type-extension maps hand each
 * property DTO back to context.Mapper, which reaches the ChildPropertyMetadataDto map. Property,
 * enum and entity values arrive as strings and are turned into typed values through
 * SerializationHelper.
 */
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries.Common.System;
using Melnotro.ExtensibleLibraries.System;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Mapping.AutoMapper;
using AutoMapper;
using System;
using System.Linq;
using MemberList = AutoMapper.MemberList;
using CollectionExtensions = Melnotro.Infrastructure.Extensions.CollectionExtensions;

namespace Melnotro.ExtensibleLibraries.Service.Configuration
{
    internal class DtoToDCMappingProfile : Profile
    {
        public DtoToDCMappingProfile()
        {
            // With these two settings, AutoMapper keeps null source collections and null source
            // values as null on the destination rather than substituting empty collections or
            // defaults.
            AllowNullCollections = true;
            AllowNullDestinationValues = true;

            // MemberList.None turns off AutoMapper's configuration check for unmapped members, so
            // new destination members are not reported.
            CreateMap<TypeMetadataDto, TypeMetadata>(MemberList.None)
                .ConstructUsing( src => new TypeMetadata(src.Id ))
                .IgnoreWellKnown()
                .ForMember(dst => dst.ShortDisplayNameProperties, opt => opt.Ignore())
                .ForMember(dst => dst.DisplayNameProperties, opt => opt.Ignore())
                .ForMember(dst => dst.Properties, opt => opt.Ignore())
                .AfterMap((typeDto, type, context) =>
                {
                    type.ShortDisplayNameProperties.SynchronizeWith(typeDto.ShortDisplayNameProperties);
                    type.DisplayNameProperties.SynchronizeWith(typeDto.DisplayNameProperties);
                    // Properties is skipped when null, so an existing destination keeps its
                    // properties. The two display-name lists above are synchronized without such a
                    // check.
                    if (typeDto.Properties != null)
                    {
                        // Each property is keyed by a PropertyId with a null middle part. For
                        // example, type T with property "Length" gives PropertyId(T, null,
                        // "Length"). ToDictionary throws on two properties with the same name.
                        type.Properties.SynchronizeWith(typeDto.Properties.ToDictionary(x => new PropertyId(typeDto.Id, null, x.Name)),
                                                        (src, dst) => true,
                                                        src => new PropertyMetadata(new PropertyId(typeDto.Id, null, src.Name)),
                                                        null,
                                                        (src, dst) => context.Mapper.Map(src, dst));
                    }
                });

            CreateMap<TypeExtensionMetadataDto, TypeExtensionMetadata>(MemberList.None)
                .ConstructUsing(src => new TypeExtensionMetadata(src.Id))
                .IgnoreWellKnown()
                .ForMember(dst => dst.Properties, opt => opt.Ignore())
                .AfterMap((typeExtensionDto, typeExtension, context) =>
                {
                    if (typeExtensionDto.Properties != null)
                    {
                        // The key uses the extended type's Id plus this extension's Id, unlike the
                        // null middle part used for plain type properties. A missing property is
                        // created with the same PropertyId, and every matched pair is mapped in
                        // place by context.Mapper.
                        typeExtension.Properties.SynchronizeWith(typeExtensionDto.Properties.ToDictionary(x => new PropertyId(typeExtensionDto.ExtendedTypeId, typeExtensionDto.Id, x.Name)),
                                                        (src, dst) => true,
                                                        src => new PropertyMetadata(new PropertyId(typeExtensionDto.ExtendedTypeId, typeExtensionDto.Id, src.Name)),
                                                        null,
                                                        (src, dst) => context.Mapper.Map(src, dst));
                    }
                });

            CreateMap<ChildPropertyMetadataDto, PropertyMetadata>(MemberList.None)
                .ConstructionWithMappingIsNotAllowed()
                .IgnoreWellKnown()
                .ForMember(dst => dst.PropertyType, opt => opt.MapFrom(src => SerializationHelper.TypeFromString(src.Type)))
                // For enums - populated afterwards
                .ForMember(dst => dst.EnumValues, opt => opt.Ignore())
                // populated afterwards
                .ForMember(dst => dst.DefaultValue, opt => opt.Ignore())
                .AfterMap((childPropertyDto, property, context) =>
                {
                    // A dimension already present is kept. Otherwise DescriptorsByType is checked
                    // before UnitsByType, and a type found in neither leaves Dimension without a
                    // value.
                    if (!property.Dimension.HasValue)
                    {
                        if (DimUnitRepository.DescriptorsByType.TryGetValue(property.PropertyType, out var descriptor))
                            property.Dimension = descriptor.Dimension;
                        else if (DimUnitRepository.UnitsByType.TryGetValue(property.PropertyType, out var unit))
                            property.Dimension = unit.Dimension;
                    }

                    // Enums
                    if (childPropertyDto.IsEnum && childPropertyDto.EnumValues != null)
                    {
                        // Each new enum value parses its own Type string, so values are
                        // deserialized with their own type, serialization method and dimension.
                        property.EnumValues.SynchronizeWith(childPropertyDto.EnumValues, null, src =>
                        {
                            var type = SerializationHelper.TypeFromString(src.Type);
                            return new EnumValue
                            {
                                DisplayName = src.DisplayName,
                                Description = src.Description,
                                DefaultOrdering = src.DefaultOrdering,
                                Value = SerializationHelper.PropertyValueFromString(src.Value, type, src.SerilizationMethod, src.Dimension),
                            };
                        });
                    }
                    else
                    {
                        // Clearing here means a reused property that stops being an enum, or
                        // receives no values, does not keep enum values from an earlier mapping.
                        property.EnumValues.Clear();
                    }

                    // Default value
                    if (childPropertyDto.DefaultValue != null)
                    {
                        // The default value carries its own type string, which is parsed
                        // separately from the property's Type.
                        var type = SerializationHelper.TypeFromString(childPropertyDto.DefaultValue.Type);
                        property.DefaultValue = SerializationHelper.PropertyValueFromString(childPropertyDto.DefaultValue.Value, type, childPropertyDto.DefaultValue.SerilizationMethod, childPropertyDto.DefaultValue.Dimension);
                    }
                    else
                    {
                        // Resetting to null removes any default left over when mapping onto an
                        // existing property.
                        property.DefaultValue = null;
                    }
                });

            CreateMap<EntityDto, Entity>(MemberList.None)
                .ConstructUsing(src => new Entity(src.Id))
                .IgnoreWellKnown()
                .ForMember(dst => dst.Properties, opt => opt.Ignore())
                .AfterMap((entityDto, entity, context) =>
                {
                    if (entityDto.Properties != null)
                    {
                        // Entity property values are keyed by plain name and deserialized from
                        // their strings before synchronizing. A duplicate name makes ToDictionary
                        // throw before the entity is changed.
                        var comparerAndNewPropertyValues = entityDto.Properties.ToDictionary(x => x.Name, x =>
                        {
                            var type = SerializationHelper.TypeFromString(x.Type);
                            return SerializationHelper.PropertyValueFromString(x.Value, type, x.SerilizationMethod, x.Dimension);
                        });
                        // When Properties is null the block is skipped, leaving the entity's
                        // current values unchanged.
                        entity.Properties.SynchronizeWith(comparerAndNewPropertyValues);
                    }
                });

            CreateMap<EntityExtensionDto, EntityExtension>(MemberList.None)
                .ConstructUsing(src => new EntityExtension(src.Id))
                .IgnoreWellKnown()
                .ForMember(dst => dst.Properties, opt => opt.Ignore())
                .AfterMap((entityExtensionDto, entityExtension, context) =>
                {
                    if (entityExtensionDto.Properties != null)
                    {
                        // Same handling as for entities: each value's Type string is parsed and
                        // passed with its serialization method and dimension to build the typed
                        // value.
                        var comparerAndNewPropertyValues = entityExtensionDto.Properties.ToDictionary(x => x.Name, x =>
                        {
                            var type = SerializationHelper.TypeFromString(x.Type);
                            return SerializationHelper.PropertyValueFromString(x.Value, type, x.SerilizationMethod, x.Dimension);
                        });
                        entityExtension.Properties.SynchronizeWith(comparerAndNewPropertyValues);
                    }
                });
        }
    }
}
