/*
 * Defines AutoMapper maps that copy values from the stackup document's interface types onto its
 * concrete data classes and onto extensible-library service metadata. Each map validates against
 * source members and ignores identity fields and child collections, so existing destination
 * objects keep their Ids and nested collections. Property collections are reconciled in AfterMap
 * steps instead of being replaced: type extension properties are matched by name, and layer
 * property dictionaries are synchronized.
 */
using System.Collections.Generic;
using AutoMapper;

using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Mapping.AutoMapper;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.Implementation.Document.Configuration;

internal class DocumentDataMappingProfile : Profile
{
    public DocumentDataMappingProfile()
    {
        // Null source collections and null destination values are permitted rather than being
        // turned into empty or default objects.
        AllowNullCollections = true;
        AllowNullDestinationValues = true;

        // Id and Properties are ignored by the member mapping; Properties is handled in AfterMap
        // so existing PropertyMetadata entries are updated rather than replaced.
        CreateMap<ITypeExtensionMetadata, ExtensibleLibraries.Service.TypeExtensionMetadata>(MemberList.Source)
            .ConstructionWithMappingIsNotAllowed()
            .IgnoreWellKnown()
            .ForMember(dst => dst.Id, opt => opt.Ignore())
            .ForMember(dst => dst.Properties, opt => opt.Ignore())
            .AfterMap
            (
                (src, dst, ctx) =>
                {
                    // Pairs each property definition with metadata whose Id.Name equals its
                    // PropertyName; the factory builds new metadata with a PropertyId from
                    // ExtendedTypeId, the extension Id and the name, and matched pairs are updated
                    // through ctx.Mapper, which applies the IPropertyDefinition map below.
                    dst.Properties.SynchronizeWith
                        (
                            src.Properties.Dictionary,
                            ( propDef, propMeta ) => propDef.PropertyName == propMeta.Id.Name,
                            propDef => new ExtensibleLibraries.Service.PropertyMetadata( new PropertyId( src.ExtendedTypeId, src.Id, propDef.PropertyName ) ),
                            null,
                            ( propDef, propMeta ) => ctx.Mapper.Map<IPropertyDefinition, ExtensibleLibraries.Service.PropertyMetadata>( propDef, propMeta )
                        );
                }
            );

        // Used by the AfterMap above to copy each property definition onto its PropertyMetadata.
        CreateMap<IPropertyDefinition, ExtensibleLibraries.Service.PropertyMetadata>(MemberList.Source)
            .ConstructionWithMappingIsNotAllowed()
            .IgnoreWellKnown();

        // Identity, vault identifiers, the stackup and the feature set are not copied, so the
        // destination document keeps its own values for them.
        CreateMap<IStackupDocumentData, StackupDocumentData>(MemberList.Source)
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.DocumentId, opt => opt.Ignore())
            .ForMember(dst => dst.Stackup, opt => opt.Ignore())
            .ForMember(dst => dst.FeatureSet, opt => opt.Ignore())
            .ForMember(dst => dst.VaultItemGuid, opt => opt.Ignore())
            .ForMember(dst => dst.VaultRevisionGuid, opt => opt.Ignore())
            .ForMember(dst => dst.VaultGuid, opt => opt.Ignore());

        // Only scalar stackup values are copied; the stacks, profiles, lines, templates and
        // branches collections on the destination are left as they are.
        CreateMap<IStackupData, StackupData>(MemberList.Source)
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.Stacks, opt => opt.Ignore())
            .ForMember(dst => dst.ImpedanceProfiles, opt => opt.Ignore())
            .ForMember(dst => dst.TransmissionLines, opt => opt.Ignore())
            .ForMember(dst => dst.StackTemplates, opt => opt.Ignore())
            .ForMember(dst => dst.Branches, opt => opt.Ignore());

        // Layers and spans are left untouched, and Id is ignored so the stack keeps its identity.
        CreateMap<ILayerStackData, LayerStackData>(MemberList.Source)
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.Id, opt => opt.Ignore())
            .ForMember(dst => dst.Layers, opt => opt.Ignore())
            .ForMember(dst => dst.ViaSpans, opt => opt.Ignore())
            .ForMember(dst => dst.DrillSpans, opt => opt.Ignore());

        CreateMap<IDrillSpanData, DrillSpanData>(MemberList.Source)
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.Id, opt => opt.Ignore());

        CreateMap<IImpedanceProfileData, ImpedanceProfileData>(MemberList.Source)
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.Id, opt => opt.Ignore());

        // Properties is skipped by the member mapping and reconciled in AfterMap, treating the
        // destination as a string-keyed dictionary of nullable values.
        CreateMap<ILayerData, LayerData>(MemberList.Source)
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.Id, opt => opt.Ignore())
            .ForMember(dst => dst.Properties, opt => opt.Ignore())
            .AfterMap
            (
                (src, dst) =>
                {
                    (dst.Properties as IDictionary<string, object?>).SynchronizeWith(src.Properties);
                }
            );

        CreateMap<ITransmissionLineData, TransmissionLineData>(MemberList.Source)
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.Id, opt => opt.Ignore());

        CreateMap<IViaSpanData, ViaSpanData>(MemberList.Source)
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.Id, opt => opt.Ignore());

        // Branch sections are left as they are on the destination; only the branch's own members
        // are copied.
        CreateMap<IBranchData, BranchData>(MemberList.Source)
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.Id, opt => opt.Ignore())
            .ForMember(dst => dst.BranchSections, opt => opt.Ignore());

        // Section stacks are not copied, and the section keeps its Id.
        CreateMap<IBranchSectionData, BranchSectionData>(MemberList.Source)
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.Id, opt => opt.Ignore())
            .ForMember(dst => dst.Stacks, opt => opt.Ignore());

        // As with the other leaf maps, only Id is excluded, so all remaining source members are
        // copied.
        CreateMap<IBranchSectionStackData, BranchSectionStackData>(MemberList.Source)
            .ConstructionWithMappingIsNotAllowed()
            .ForMember(dst => dst.Id, opt => opt.Ignore());
    }
}
