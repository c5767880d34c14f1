/*
 * Maps API-side definition interfaces for types, properties, entities, enum values and unit
 * preferences onto their metadata and entity classes. Type, property and entity maps copy matching
 * members while ignoring read-only flags, type links and property or linked-object collections, so
 * mapping leaves those members untouched.
 */
using AutoMapper;

using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries.DataSource.Implementation;
using Melnotro.Infrastructure.Globalization;
using Melnotro.Infrastructure.Mapping.AutoMapper;

namespace Melnotro.ExtensibleLibraries.DataSource.Configuration;

/// <summary>
///     <inheritdoc cref="ITypeDefinition"/> and <inheritdoc cref="IEntityDefinition"/> - to - <see cref="TypeMetadata"/> and <see cref="Entity"/>
/// </summary>
internal class ApiToDCMappingProfile : Profile
{
    public ApiToDCMappingProfile()
    {
        // A null source collection maps to null instead of an empty collection.
        AllowNullCollections = true;
        AllowNullDestinationValues = true;

        // Returns the same LString instance rather than copying its members.
        CreateMap<LString, LString>(MemberList.None).ConvertUsing(src => src);

        // MemberList.None turns off configuration validation of unmapped members for this map.
        CreateMap<ITypeDefinition, TypeMetadata>(MemberList.None).ConstructionWithMappingIsNotAllowed().IgnoreWellKnown()
            .ForMember(dst => dst.IsMetadataReadOnly, opt => opt.Ignore())
            .ForMember(dst => dst.AggregatedProperties, opt => opt.Ignore())
            .ForMember(dst => dst.BaseType, opt => opt.Ignore())
            .ForMember(dst => dst.TypeExtensions, opt => opt.Ignore())
            .ForMember(dst => dst.InheritedTypes, opt => opt.Ignore())
            .ForMember(dst => dst.Properties, opt => opt.Ignore())
            .ForMember(dst => dst.LinkedObjects, opt => opt.Ignore());

        CreateMap<IPropertyDefinition, PropertyMetadata>(MemberList.None).ConstructionWithMappingIsNotAllowed().IgnoreWellKnown()
            .ForMember(dst => dst.IsMetadataReadOnly, opt => opt.Ignore())
            .ForMember(dst => dst.LinkedObjects, opt => opt.Ignore());

        // Builds the preferences through the constructor that takes the source interface.
        CreateMap<IDimUnitPreferences, DimUnitPreferences>(MemberList.None).ConstructUsing(src => new DimUnitPreferences(src));

        CreateMap<IEnumValue, DSEnumValue>(MemberList.None).IgnoreWellKnown();

        // The entity's Type and its property collections are ignored.
        CreateMap<IEntityDefinition, Entity>(MemberList.None).ConstructionWithMappingIsNotAllowed().IgnoreWellKnown()
            .ForMember(dst => dst.IsReadOnly, opt => opt.Ignore())
            .ForMember(dst => dst.Type, opt => opt.Ignore())
            .ForMember(dst => dst.AggregatedProperties, opt => opt.Ignore())
            .ForMember(dst => dst.RawProperties, opt => opt.Ignore())
            .ForMember(dst => dst.Properties, opt => opt.Ignore());
    }
}
