/*
 * Defines AutoMapper maps that copy data from API data interfaces into the matching DataModel
 * classes for stackups, layer stacks, layers, via and drill spans, impedance profiles,
 * transmission lines and branch structures. Each map copies matching members by name. Child
 * collections, owner ids and derived values are left untouched, and the inline comments name what
 * fills them in later. Layers are the one type whose ignored member is then filled inside the map
 * itself: their Properties are synchronized in an after-map step. A missing ElectricParameters
 * value on a transmission line is replaced with a new default object.
 */
using System;
using Melnotro.Infrastructure.Mapping.AutoMapper;
using AutoMapper;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.LayerStackManager.Implementation.DataSource.Configuration
{
    /// <summary>
    /// AutoMapper reads these maps when the profile is added to a mapper configuration, so the
    /// constructor runs once per configuration rather than once per mapped object.
    /// </summary>
    internal class ApiToModelMappingProfile : Profile
    {
        #region Construction

        public ApiToModelMappingProfile()
        {
            // With this set, a null source collection stays null on the destination instead of
            // becoming an empty collection.
            AllowNullCollections = true;
            // With this set, null source values are written as null instead of being replaced with
            // default-constructed objects.
            AllowNullDestinationValues = true;

            // MemberList.None turns off AutoMapper's unmapped-member validation, so a member added
            // to either side is neither reported nor mapped unless it matches by name.
            CreateMap<IStackupData, DataModel.Stackup>(MemberList.None)
                .ConstructionWithMappingIsNotAllowed()
                .IgnoreWellKnown()
                .ForMember(dst => dst.DefaultStack, opt => opt.Ignore()) //resolving via CreateCommand.RouteMessage
                .ForMember(dst => dst.Stacks, opt => opt.Ignore()) //restored via CreateCommand.RouteMessage
                .ForMember(dst => dst.ImpedanceProfiles, opt => opt.Ignore()) //restored via CreateCommand.RouteMessage
                .ForMember(dst => dst.TransmissionLines, opt => opt.Ignore()) //restored via CreateCommand.RouteMessage
                .ForMember(dst => dst.StackTemplates, opt => opt.Ignore()) //restored via CreateCommand.RouteMessage
                .ForMember(dst => dst.Branches, opt => opt.Ignore()); //restored via CreateCommand.RouteMessage

            // Type is ignored here, so a LayerStack mapped from API data keeps whatever Type it
            // already had until something else sets it.
            CreateMap<ILayerStackData, DataModel.LayerStack>(MemberList.None)
                .ConstructionWithMappingIsNotAllowed()
                .IgnoreWellKnown()
                .ForMember(dst => dst.Type, opt => opt.Ignore())     //resolving while parse CreateCommand.ExtraProperties
                .ForMember(dst => dst.Layers, opt => opt.Ignore())   //restored via PcbRestoreCommand
                .ForMember(dst => dst.ViaSpans, opt => opt.Ignore()) //restored via PcbRestoreCommand
                .ForMember(dst => dst.DrillSpans, opt => opt.Ignore()) //restored via PcbRestoreCommand
                .ForMember(dst => dst.LayerStackInfo, opt => opt.Ignore());  //restored via CreateCommand.RouteMessage

            // Besides the collections, the identity and display members (Type, LayerNumber,
            // DisplayName, IsReadOnly) keep their existing destination values.
            CreateMap<ILayerData, DataModel.Layer>(MemberList.None)
                .ConstructionWithMappingIsNotAllowed()
                .IgnoreWellKnown()
                .ForMember(dst => dst.StackId, opt => opt.Ignore()) //restored via PcbRestoreCommand
                .ForMember(dst => dst.Type, opt => opt.Ignore())
                .ForMember(dst => dst.LayerNumber, opt => opt.Ignore())
                .ForMember(dst => dst.DisplayName, opt => opt.Ignore())
                .ForMember(dst => dst.IsReadOnly, opt => opt.Ignore())
                .ForMember(dst => dst.Properties, opt => opt.Ignore())  //restored via PropertyManager (PcbRestoreCommand, CreateCommand.RouteMessage)
                .ForMember(dst => dst.AggregatedProperties, opt => opt.Ignore())     //restored via PropertyManager (PcbRestoreCommand, CreateCommand.RouteMessage)
                .ForMember(dst => dst.Data, opt => opt.Ignore())     //restored via PropertyManager (CreateCommand.ExtraProperties)
                .AfterMap((src, dst) =>
                {
                    // Properties is excluded from member mapping above, so this after-map step is
                    // the only place this map brings it from the source. It calls a method on
                    // dst.Properties, so the destination layer must already hold a Properties
                    // object.
                    dst.Properties.SynchronizeWith(src.Properties);
                });

            // The span length members are ignored here because they are calculated by the span
            // objects themselves, not copied from the source.
            CreateMap<IViaSpanData, DataModel.ViaSpan>(MemberList.None)
                .ConstructionWithMappingIsNotAllowed()
                .IgnoreWellKnown()
                .ForMember(dst => dst.StackId, opt => opt.Ignore()) //restored via PcbRestoreCommand
                .ForMember(dst => dst.LayerSpanLength, opt => opt.Ignore()) //restored by ViaSpan
                .ForMember(dst => dst.ElectricLayerSpanLength, opt => opt.Ignore()); //restored by ViaSpan

            // Configured the same way as the via span map, with the same members ignored.
            CreateMap<IDrillSpanData, DataModel.DrillSpan>(MemberList.None)
                .ConstructionWithMappingIsNotAllowed()
                .IgnoreWellKnown()
                .ForMember(dst => dst.StackId, opt => opt.Ignore()) //restored via PcbRestoreCommand
                .ForMember(dst => dst.LayerSpanLength, opt => opt.Ignore()) //restored by DrillSpan
                .ForMember(dst => dst.ElectricLayerSpanLength, opt => opt.Ignore()); //restored by DrillSpan

            // No member is excluded here, so every member whose name matches is copied.
            CreateMap<IImpedanceProfileData, DataModel.ImpedanceProfile>(MemberList.None)
                .ConstructionWithMappingIsNotAllowed()
                .IgnoreWellKnown();

            // ElectricParameters is the one member given a fallback value: a null source value
            // becomes a new TLElectricParameters, so the destination never receives null there,
            // even though null destination values are allowed elsewhere.
            CreateMap<ITransmissionLineData, DataModel.TransmissionLine>(MemberList.None)
                .ConstructionWithMappingIsNotAllowed()
                .IgnoreWellKnown()
                .ForMember(dst => dst.TLConfig, opt => opt.Ignore()) // restored via TransmissionLine.TLConfig
                .ForMember(dst => dst.CalculationError, opt => opt.Ignore()) // restored via ImpedanceProfile
                .ForMember(dst => dst.ElectricLayersToTopRef, opt => opt.Ignore()) //restored via ImpedanceProfile
                .ForMember(dst => dst.ElectricLayersToBottomRef, opt => opt.Ignore()) //restored via ImpedanceProfile
                .ForMember(dst => dst.ElectricParameters, opt => opt.MapFrom(src => src.ElectricParameters ?? new ImpedanceCalculator.TLElectricParameters()));

            // Only the scalar members of the branch are copied; its sections are filled in
            // separately.
            CreateMap<IBranchData, DataModel.Branch>(MemberList.None)
                .ConstructionWithMappingIsNotAllowed()
                .IgnoreWellKnown()
                .ForMember(dst => dst.BranchSections, opt => opt.Ignore()); // restored via PcbRestoreCommand

            // Both the parent link and the child stacks are left for the restore step.
            CreateMap<IBranchSectionData, DataModel.BranchSection>(MemberList.None)
                .ConstructionWithMappingIsNotAllowed()
                .IgnoreWellKnown()
                .ForMember(dst => dst.BranchId, opt => opt.Ignore()) // restored via PcbRestoreCommand
                .ForMember(dst => dst.Stacks, opt => opt.Ignore());   // restored via PcbRestoreCommand

            // Only the parent link is ignored; every other matching member is copied.
            CreateMap<IBranchSectionStackData, DataModel.BranchSectionStack>(MemberList.None)
                .ConstructionWithMappingIsNotAllowed()
                .IgnoreWellKnown()
                .ForMember(dst => dst.BranchSectionId, opt => opt.Ignore()); // restored via PcbRestoreCommand
        }

        #endregion
    }
}
