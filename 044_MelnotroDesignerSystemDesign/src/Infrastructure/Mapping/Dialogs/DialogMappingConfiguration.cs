/*
 * Builds the AutoMapper configuration that the connection and module-entry dialogs use. It maps
 * wrapped physical connections to address rows, parts and pins to module-entry rows, and module
 * entries to models whose component lists are sorted. It also maps hit-test results and pairs of
 * connection points. The static Configuration method is passed to the base MapperConfiguration as
 * its setup callback, so every map is registered once, while an instance is being constructed.
 * Several members, and two whole maps, are handed to separate resolver and converter types instead
 * of inline expressions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Dialogs.Resolvers;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;
using Melnotro.Designer.SystemDesign.UI.Models.HitTestResolver;
using Melnotro.Designer.SystemDesign.UI.Models.InlineConnector;
using Melnotro.Designer.SystemDesign.UI.Models.SplitEntries;
using Melnotro.Infrastructure.Composition;
using AutoMapper;
using RT_SystemDesign.ECO;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Dialogs
{
    public class DialogMappingConfiguration : MapperConfiguration
    {
        /// <summary>
        /// The base constructor runs Configuration right away, so the maps are complete before any
        /// mapper is created from this instance.
        /// </summary>
        public DialogMappingConfiguration() : base(Configuration)
        {
        }

        /// <summary>
        /// Connection types whose address rows get IsConnectionSwapSupported set to true; any type
        /// not listed here maps to false.
        /// </summary>
        private static readonly TSdConnectionType[] connectionSwapSupported =
        [
            TSdConnectionType.sdctBoxLink,
            TSdConnectionType.sdctBusLink,
            TSdConnectionType.sdctImplementationOption,
            TSdConnectionType.sdctMiniPort2,
            TSdConnectionType.sdctMiniPort1,
            TSdConnectionType.sdctNet,
            TSdConnectionType.sdctParameterLink,
            TSdConnectionType.sdctPartLink,
            TSdConnectionType.sdctPort2,
            TSdConnectionType.sdctPort1
        ];

        private static void Configuration(IMapperConfigurationExpression cfg)
        {
            // ConnectionName example: a logical connection with Id 12, type sdctNet and a null
            // Designator becomes "12#Net ()", because the "sdct" prefix is removed and a null
            // designator turns into an empty string. PhysicalConnectionId is 0 when no physical
            // connection is attached. OldWireNetName and WireNetName use the same resolver, so
            // both start with the same value.
            cfg.CreateMap<PhysicalConnectionWrapper, ConnectionAddressModel>()
            .ForMember(record => record.Id, opts => opts.MapFrom(wrapper => wrapper.LogicalConnection.Id))
            .ForMember(record => record.ConnectionName,
                opts => opts.MapFrom(wrapper =>
                    $"{wrapper.LogicalConnection.Id}#{
                        wrapper.LogicalConnection.ConnectionType.ToString().Replace("sdct", string.Empty)} ({wrapper.LogicalConnection.Designator ?? string.Empty})"))
            .ForMember(record => record.IsConnectionSwapSupported,
                opts => opts.MapFrom(wrapper => connectionSwapSupported.Contains(wrapper.LogicalConnection.ConnectionType)))
            .ForMember(record => record.PhysicalConnectionId,
                opts => opts.MapFrom(wrapper => wrapper.PhysicalConnection != null ? wrapper.PhysicalConnection.Id : 0))
            .ForMember(record => record.WireId, opts => opts.MapFrom(wrapper => wrapper.Designator))
            .ForMember(record => record.OldWireNetName, opts => opts.MapFrom<WrapperNetNameResolver>())
            .ForMember(record => record.WireNetName, opts => opts.MapFrom<WrapperNetNameResolver>())
            .ForMember(record => record.FromModuleNet, opts => opts.MapFrom<ModuleNetResolverFrom>())
            .ForMember(record => record.ToModuleNet, opts => opts.MapFrom<ModuleNetResolverTo>())
            .ForMember(record => record.CanEditWireNetName, opts => opts.MapFrom<CanEditWireNetNameResolver>());

            // ConvertUsing replaces member-by-member mapping, so ConnectionAddressTypeConverter
            // alone decides which address rows the document and composition service produce.
            cfg.CreateMap<Tuple<LogicalDocument, IComponentCompositionService>, IEnumerable<ConnectionAddressModel>>()
                .ConvertUsing<ConnectionAddressTypeConverter>();

            // MatedComponentName takes the first pin that has a mated component; if no pin does,
            // FirstOrDefault passes null to ConvertToMated. ComponentType is always Part for this
            // map.
            cfg.CreateMap<Component, ModuleEntryComponent>()
                .ForMember(record => record.ComponentName, opts => opts.MapFrom(component => PartDescriptionConverter.ConvertTo(component)))
                .ForMember(record => record.MatedComponentName,
                    opts => opts.MapFrom(component =>
                        PartDescriptionConverter.ConvertToMated(component.Pins
                            .Where(pin => pin.GetMatedComponent() != null)
                            .Select(pin => pin.GetMatedComponent())
                            .FirstOrDefault())))
                .ForMember(record => record.Id, opts => opts.MapFrom(component => component.Id))
                .ForMember(record => record.ComponentType, opts => opts.MapFrom(component => ModuleEntryComponentType.Part));
            // The cast to ModuleEntry throws InvalidCastException if the pin's entry is of another
            // type. ComponentType is always Pin for this map.
            cfg.CreateMap<Pin, ModuleEntryComponent>()
                .ForMember(record => record.ComponentName, opts => opts.MapFrom(pin => PinDescriptionConverter.ConvertTo(pin)))
                .ForMember(record => record.MatedComponentName,
                    opts => opts.MapFrom(pin => PinDescriptionConverter.ConvertToMated(pin.GetMatedPin(), ((ModuleEntry)pin.GetEntry()).Connection)))
                .ForMember(record => record.Id, opts => opts.MapFrom(pin => pin.Id))
                .ForMember(record => record.ComponentType, opts => opts.MapFrom(pin => ModuleEntryComponentType.Pin));

            // An entry with two or more parts lists those parts, and an entry with zero or one
            // part lists its pins instead. For example, a single part with four pins gives four
            // pin rows.
            cfg.CreateMap<ModuleEntry, ModuleEntryModel>()
                .ForMember(record => record.EntryName, opts => opts.MapFrom(entry => EntryNameDescriptionConverter.ConvertTo(entry)))
                .ForMember(record => record.MatedEntryName, opts => opts.MapFrom(entry => EntryNameDescriptionConverter.ConvertToMated(entry.MatedEntry)))
                .ForMember(record => record.Components,
                    opts => opts.MapFrom(entry => entry.GetParts().Count() > 1 ? entry.GetParts().OfType<BaseLogicalObject>() : entry.GetPins()))
                .AfterMap((entry, record) =>
                {
                    // Sorting runs after mapping, so it orders by the mapped ComponentName text
                    // and not by the source objects. OrderBy is deferred, so the sort runs again
                    // each time Components is enumerated.
                    record.Components = record.Components.OrderBy(x => x.ComponentName, new Services.Compare.AlphanumericComparator());
                });


            // HitTestedItemResolver builds each HitTestedItem as a whole conversion, not member by
            // member.
            cfg.CreateMap<DrawingHitTestResult, HitTestedItem>().ConvertUsing<HitTestedItemResolver>();

            // The pair of connection points is combined into one InlineConnectionEntry by
            // InlineConnectionEntryCombiner.
            cfg.CreateMap<Tuple<ConnectionPointDocumentItem, ConnectionPointDocumentItem>, InlineConnectionEntry>()
                .ConvertUsing<InlineConnectionEntryCombiner>();
        }
    }
}
