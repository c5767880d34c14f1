/*
 * Converts the library's metadata and entity objects into DTOs for the service layer. Type and
 * extension metadata map by matching members. Property metadata, entities and entity extensions
 * need AfterMap steps because their enum values, default values and property bags hold arbitrary
 * objects. Each such object is turned into a string by SerializationHelper.PropertyValueToString,
 * which also reports the serialization method. Each is then tagged with its type name and, for
 * DimValue instances, its dimension.
 */
using System.Linq;
using AutoMapper;
using Melnotro.ExtensibleLibraries.DataSource.Implementation;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.Data.Dimensional;

namespace Melnotro.ExtensibleLibraries.DataSource.Configuration;

internal class DCToDtoMappingProfile : Profile
{
    public DCToDtoMappingProfile()
    {
        // With these set, a null source collection or value maps to null rather than to an empty
        // collection or a default.
        AllowNullCollections = true;
        AllowNullDestinationValues = true;

        CreateMap<TypeMetadata, TypeMetadataDto>(MemberList.Source);
        CreateMap<TypeExtensionMetadata, TypeExtensionMetadataDto>(MemberList.Source);

        // The member mapping ignores EnumValues and DefaultValue, and the AfterMap below builds
        // them by hand; Name comes from PropertyName and Type from the string form of
        // PropertyType.
        CreateMap<PropertyMetadata, ChildPropertyMetadataDto>(MemberList.Source)
            .ForMember(dst => dst.Name, opt => opt.MapFrom(src => src.PropertyName))
            .ForMember(dst => dst.Type, opt => opt.MapFrom(src => SerializationHelper.TypeToString(src.PropertyType)))
            .ForMember(dst => dst.EnumValues, opt => opt.Ignore())
            .ForMember(dst => dst.DefaultValue, opt => opt.Ignore())
            .AfterMap((property, childPropertyDto, context) =>
            {
                // Non-enum properties get no enum list at all, not an empty one.
                if (!property.IsEnum)
                {
                    childPropertyDto.EnumValues = null;
                }
                else
                {
                    // Each enum value's Type is the runtime type of its value, falling back to the
                    // declared PropertyType when the value is null; Dimension is filled only when
                    // the value is a DimValue.
                    var propEnumValues = property.EnumValues.Select(x =>
                    {
                        var serVal = SerializationHelper.PropertyValueToString(x.Value, out PropertyValueSerializationMethod ser);
                        return new EnumValueDto()
                        {
                            DisplayName = x.DisplayName,
                            Description = x.Description,
                            Type = SerializationHelper.TypeToString(x.Value?.GetType() ?? property.PropertyType),
                            Value = serVal,
                            DefaultOrdering = x.DefaultOrdering,
                            SerilizationMethod = ser,
                            Dimension = (x.Value is DimValue dv) ? dv.DimUnit.Dimension : null
                        };
                    });

                    childPropertyDto.EnumValues = new EnumValueCollection(propEnumValues);
                }

                // A null default leaves the ignored DefaultValue unset.
                if (property.DefaultValue != null)
                {
                    var defaultValStr = SerializationHelper.PropertyValueToString(property.DefaultValue, out PropertyValueSerializationMethod ser);
                    childPropertyDto.DefaultValue = new PropertyValueDto()
                    {
                        Type = SerializationHelper.TypeToString(property.DefaultValue.GetType()),
                        Value = defaultValStr,
                        SerilizationMethod = ser,
                        Dimension = (property.DefaultValue is DimValue dv) ? dv.DimUnit.Dimension : null
                    };
                }
            });
        
        CreateMap<Entity, EntityDto>(MemberList.Source)
            .ForMember(dst => dst.Properties, opt => opt.Ignore())
            .AfterMap((entity, entityDto, context) =>
            {
                // Entries whose value is null are dropped, so an entity with three properties, one
                // of them null, yields two PropertyValueDtos named after their keys' Name.
                var propertyValues = entity.Properties
                    .Where(kv => kv.Value != null)
                    .Select(kv =>
                    {
                        var valStr = SerializationHelper.PropertyValueToString(kv.Value, out PropertyValueSerializationMethod ser);
                        return new PropertyValueDto()
                        {
                            Name = kv.Key.Name,
                            Type = SerializationHelper.TypeToString(kv.Value.GetType()),
                            Value = valStr,
                            SerilizationMethod = ser,
                            Dimension = (kv.Value is DimValue dv) ? dv.DimUnit.Dimension : null
                        };
                    });

                // Properties is ignored in the member mapping, so only this filtered, serialized
                // collection is assigned.
                entityDto.Properties = new PropertyValueCollection(propertyValues);
            });

        // Entity extensions carry property bags of the same shape and go through the same steps as
        // entities.
        CreateMap<EntityExtension, EntityExtensionDto>(MemberList.Source)
            .ForMember(dst => dst.Properties, opt => opt.Ignore())
            .AfterMap((entityExtension, entityExtensionDto, context) =>
            {
                var propertyValues = entityExtension.Properties
                    .Where(kv => kv.Value != null)
                    .Select(kv =>
                    {
                        var valStr = SerializationHelper.PropertyValueToString(kv.Value, out PropertyValueSerializationMethod ser);
                        return new PropertyValueDto()
                        {
                            Name = kv.Key.Name,
                            Type = SerializationHelper.TypeToString(kv.Value.GetType()),
                            Value = valStr,
                            SerilizationMethod = ser,
                            Dimension = (kv.Value is DimValue dv) ? dv.DimUnit.Dimension : null
                        };
                    });

                entityExtensionDto.Properties = new PropertyValueCollection(propertyValues);
            });
    }
}
