/*
 * Builds the AutoMapper profile that turns types, type extensions, properties, entities and entity
 * extensions into DTOs. Every map asks the injected authorization manager whether the item is
 * read-only, keyed by the source Id. Collection members are ignored during the member copy and
 * rebuilt in AfterMap. Child properties go back through context.Mapper, so they reuse the property
 * map and its read-only check. Entity values, enum values and default values are turned into
 * strings with SerializationHelper, together with their type name, serialization method and, for
 * dimensional values, their dimension.
 */
using AutoMapper;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Mapping.AutoMapper;
using Melnotro.Infrastructure.Serialization.Json;
using System;
using System.Linq;
using Melnotro.ExtensibleLibraries.Service.Security;

namespace Melnotro.ExtensibleLibraries.Service.Configuration
{
    class DCToDtoMappingProfile : Profile
    {
        /// <summary>
        /// The authorization manager is captured by the MapFrom lambdas and queried each time an
        /// object is mapped, not once when the profile is built.
        /// </summary>
        public DCToDtoMappingProfile(IAuthorizationManager authorizationManager)
        {
            this.AllowNullCollections = true;
            this.AllowNullDestinationValues = true;

            CreateMap<TypeMetadata, TypeMetadataDto>(MemberList.Destination)
                .ForMember(dst => dst.IsMetadataReadOnly, opt => opt.MapFrom(src => authorizationManager.IsTypeReadOnly(src.Id)))
                .ForMember(dst => dst.DisplayNameProperties, opt => opt.Ignore())
                .ForMember(dst => dst.ShortDisplayNameProperties, opt => opt.Ignore())
                .ForMember(dst => dst.Properties, opt => opt.Ignore())
                .AfterMap((type, typeDto, context) =>
                {
                    // These members are ignored above, so they are filled only here, after the
                    // member copy, as the DTO collection types.
                    typeDto.DisplayNameProperties = new PropertyNameCollection(type.DisplayNameProperties);
                    typeDto.ShortDisplayNameProperties = new PropertyNameCollection(type.ShortDisplayNameProperties);
                    // Each property goes through context.Mapper, which applies the
                    // PropertyMetadata to ChildPropertyMetadataDto map below, including its
                    // per-property read-only flag.
                    typeDto.Properties = new ChildPropertyMetadataCollection(type.Properties.Select(p => context.Mapper.Map<ChildPropertyMetadataDto>(p)));
                }
            );

            CreateMap<TypeExtensionMetadata, TypeExtensionMetadataDto>(MemberList.Destination)
                .ForMember(dst => dst.IsMetadataReadOnly, opt => opt.MapFrom(src => authorizationManager.IsTypeExtensionReadOnly(src.Id)))
                .ForMember(dst => dst.Properties, opt => opt.Ignore())
                .AfterMap((typeExtension, typeExtensionDto, context) =>
                {
                    typeExtensionDto.Properties = new ChildPropertyMetadataCollection(typeExtension.Properties.Select(p => context.Mapper.Map<ChildPropertyMetadataDto>(p)));
                }
            );

            CreateMap<PropertyMetadata, ChildPropertyMetadataDto>(MemberList.Destination)
                .ForMember(dst => dst.IsMetadataReadOnly, opt => opt.MapFrom(src => authorizationManager.IsPropertyReadOnly(src.Id)))
                .ForMember(dst => dst.Name, opt => opt.MapFrom(src => src.Id.Name))
                .ForMember(dst => dst.Type, opt => opt.MapFrom(src => SerializationHelper.TypeToString(src.PropertyType)))
                .ForMember(dst => dst.EnumValues, opt => opt.Ignore())
                .ForMember(dst => dst.DefaultValue, opt => opt.Ignore())
                .AfterMap((property, childPropertyDto, context) =>
                {
                    // mark enum values
                    if (property.IsEnum)
                    {
                        // Each enum value is turned into a string, and the serialization method
                        // chosen by SerializationHelper is recorded alongside it.
                        var enumValues = property.EnumValues.Select(x =>
                        {
                            string value = SerializationHelper.PropertyValueToString(x.Value, out var serializationMethod);

                            // The type comes from the value's runtime type, and a null value falls
                            // back to the declared property type. For example, a null entry on an
                            // int property is reported with the property's type. Dimension is set
                            // only when the value is a DimValue and stays null otherwise.
                            var r = new EnumValueDto
                            {
                                DisplayName = x.DisplayName,
                                Description = x.Description,
                                DefaultOrdering = x.DefaultOrdering,
                                Type = SerializationHelper.TypeToString(x.Value?.GetType() ?? property.PropertyType),
                                Value = value,
                                SerilizationMethod = serializationMethod,
                                Dimension = (x.Value as Data.Dimensional.DimValue?)?.DimUnit.Dimension,
                            };
                            return r;
                        });
                        childPropertyDto.EnumValues = new EnumValueCollection(enumValues);
                    }
                    else
                    {
                        // Non-enum properties carry null rather than an empty enum list.
                        childPropertyDto.EnumValues = null;
                    }

                    // With no default value, DefaultValue is left as the DTO already had it,
                    // because the member is ignored above.
                    if (property.DefaultValue != null)
                    {
                        PropertyValueSerializationMethod valueSerializationMethod;
                        string value = SerializationHelper.PropertyValueToString(property.DefaultValue, out valueSerializationMethod);


                        childPropertyDto.DefaultValue = new PropertyValueDto()
                        {
                            Type = SerializationHelper.TypeToString(property.DefaultValue.GetType()),
                            Value = value,
                            SerilizationMethod = valueSerializationMethod,
                            Dimension = (property.DefaultValue as Data.Dimensional.DimValue?)?.DimUnit.Dimension

                        };
                    }
                }
            );

            // Entity property values are flattened into named, string-serialized PropertyValueDto
            // entries.
            CreateMap<Entity, EntityDto>(MemberList.Destination)
                .ForMember(dst => dst.IsReadOnly, opt => opt.MapFrom(src => authorizationManager.IsEntityReadOnly(src.Id)))
                .ForMember(dst => dst.Properties, opt => opt.Ignore())
                .AfterMap((entity, entityDto, context) =>
                {
                    // Null values are dropped, so the DTO lists only properties that hold a value,
                    // and GetType below is never called on null.
                    var properties = entity.Properties
                            .Where(kv => kv.Value != null)
                            .Select(kv =>
                            {
                                string value = SerializationHelper.PropertyValueToString(kv.Value, out var serializationMethod);

                                var r = new PropertyValueDto
                                {
                                    Name = kv.Key,
                                    Type = SerializationHelper.TypeToString(kv.Value.GetType()),
                                    Value = value,
                                    SerilizationMethod = serializationMethod,
                                    Dimension = (kv.Value as Data.Dimensional.DimValue?)?.DimUnit.Dimension,
                                };
                                return r;
                            });
                    entityDto.Properties = new PropertyValueCollection(properties);
                }
            );


            // This uses the same conversion as the entity map, but the read-only check is made for
            // the entity extension Id.
            CreateMap<EntityExtension, EntityExtensionDto>(MemberList.Destination)
                .ForMember(dst => dst.IsReadOnly, opt => opt.MapFrom(src => authorizationManager.IsEntityExtensionReadOnly(src.Id)))
                .ForMember(dst => dst.Properties, opt => opt.Ignore())
                .AfterMap((entityExtension, entityExtensionDto, context) =>
                {
                    var properties = entityExtension.Properties
                            .Where(kv => kv.Value != null)
                            .Select(kv =>
                            {
                                string value = SerializationHelper.PropertyValueToString(kv.Value, out var serializationMethod);
    
                                var r = new PropertyValueDto
                                {
                                    Name = kv.Key,
                                    Type = SerializationHelper.TypeToString(kv.Value.GetType()),
                                    Value = value,
                                    SerilizationMethod = serializationMethod,
                                    Dimension = (kv.Value as Data.Dimensional.DimValue?)?.DimUnit.Dimension,
                                };
                                return r;
                            });

                    entityExtensionDto.Properties = new PropertyValueCollection(properties);
                }
            );
        }
    }
}
