/*
 * Builds connection address models for every logical connection of a document and attaches pin
 * net-name conflicts to them. Each connection is expanded into physical wrappers, and each wrapper
 * is mapped to an address model, while conflicts on its first and last pins are collected per
 * direction. Once all wrappers of a connection are mapped, unresolved conflicts become module net
 * conflict models, paired when one conflict's old net name is another's current one. A field
 * caches the conflict models, so a conflict reached from several places gets one model instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.Eco.ConflictManage;
using Melnotro.Designer.SystemDesign.LogicalObjects;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
using Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;
using AutoMapper;
using Melnotro.Infrastructure.Composition;
using RT_SystemDesign.ECO;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Dialogs;

/// <summary>
/// Преобразователь для получения информации об "соединениях"
/// </summary>
internal class ConnectionAddressTypeConverter : ITypeConverter
    <Tuple<LogicalDocument, IComponentCompositionService>, IEnumerable<ConnectionAddressModel>>
{
    /// <summary>
    /// Keyed by the document conflict. CreateConflict fills it, and callers check it before
    /// creating, so each conflict gets one model within this converter instance.
    /// </summary>
    private readonly Dictionary<ConflictPinNetName, ModuleNetConflict> conflictCache = 
        new Dictionary<ConflictPinNetName, ModuleNetConflict>();

    public IEnumerable<ConnectionAddressModel> Convert(
        Tuple<LogicalDocument,IComponentCompositionService> source, IEnumerable<ConnectionAddressModel> destination, ResolutionContext context)
    {
        var connectionCollection = new List<ConnectionAddressModel>();
        var logicalDocument = source.Item1;
        var componentCompositionService = source.Item2;

        foreach (var connection in logicalDocument.Connections)
        {
            // Materialized into an array because the wrappers are scanned many times below, by pin
            // lookups and counts.
            var wrappers = PhysicalConnectionWrapperFactory.GetConnectionConnections(connection, componentCompositionService,logicalDocument.Context).ToArray();

            var fromConflictSources = new List<ConnectionConflictSource>();
            var toConflictSources = new List<ConnectionConflictSource>();

            foreach (var wrapper in wrappers)
            {
                var addressModel = context.Mapper.Map<ConnectionAddressModel>(wrapper);

                // Starts with the current wrapper. Conflicts on its pins add the wrappers that
                // share the conflicting pin or its related objects, and all of them must pass the
                // swap check below.
                var wrappersToCheck = new List<PhysicalConnectionWrapper> { wrapper };
                // Finds the first wrapper of this connection that starts or ends at the given
                // object. It returns null when none does, and the Where calls drop those nulls.
                Func<BaseLogicalObject, PhysicalConnectionWrapper> isEqualWrapperByPin = 
                    pin => 
                        wrappers.FirstOrDefault(w => w.FirstPin.Equals(pin) || w.LastPin.Equals(pin));

                var fromConflictSource = GetConflictByAffectedPin(wrapper.FirstPin, logicalDocument);
                if (fromConflictSource != null)
                {
                    fromConflictSource.AddressModel = addressModel;
                    fromConflictSources.Add(fromConflictSource);
                    wrappersToCheck.AddRange(
                        wrappers.Where(w => 
                            w.FirstPin.Equals(fromConflictSource.Conflict.Pin) || 
                            w.LastPin.Equals(fromConflictSource.Conflict.Pin)));
                    wrappersToCheck.AddRange(fromConflictSource.Conflict.RelatedObjects.Select(isEqualWrapperByPin).Where(w => w != null));
                }
                
                var toConflictSource= GetConflictByAffectedPin(wrapper.LastPin, logicalDocument);
                if (toConflictSource != null)
                {
                    toConflictSource.AddressModel = addressModel;
                    toConflictSources.Add(toConflictSource);
                    wrappersToCheck.AddRange(
                        wrappers.Where(w => 
                            w.FirstPin.Equals(toConflictSource.Conflict.Pin) ||
                            w.LastPin.Equals(toConflictSource.Conflict.Pin)));
                    wrappersToCheck.AddRange(toConflictSource.Conflict.RelatedObjects.Select(isEqualWrapperByPin).Where(w => w != null));
                }

                // Swapping is allowed for any connection that is not a wire group. For a wire
                // group, every wrapper to check must have a first pin and a last pin not shared
                // with another wrapper. Example: two wrappers both starting at pin P give a count
                // of 2 for P, so the check fails.
                addressModel.AreSwapCommandsPossible = wrapper.LogicalConnection.ConnectionType !=
                    TSdConnectionType.sdctWireGroup
                    || wrappersToCheck.All(
                        wrap =>
                            wrappers.Count(w => w.FirstPin.Equals(wrap.FirstPin)) <= 1
                            && wrappers.Count(w => w.LastPin.Equals(wrap.LastPin)) <= 1);

                connectionCollection.Add(addressModel);
            }

            // Runs after the wrapper loop so that every conflict of this connection is already in
            // the lists that pairing searches.
            FillModelConflicts(fromConflictSources, wrappers, ConflictDirection.From);
            FillModelConflicts(toConflictSources, wrappers, ConflictDirection.To);
        }

        return connectionCollection;
    }
    
    private void FillModelConflicts(List<ConnectionConflictSource> conflicts, PhysicalConnectionWrapper[] wrappers,
        ConflictDirection conflictDirection)
    {
        // Resolved conflicts are skipped, and the module net's Conflict is left unset for them.
        foreach (var conflictSource in conflicts.Where(s => !s.Conflict.IsResolved))
        {
            ModuleNetModel moduleNetModel = conflictDirection == ConflictDirection.From
                ? conflictSource.AddressModel.FromModuleNet
                : conflictSource.AddressModel.ToModuleNet;

            // The pair is a conflict in the same direction list whose current net name equals this
            // one's old name, with both values non-null. For example, old name N1 here matches
            // current name N1 there.
            ConnectionConflictSource pairConflictSource = conflicts.FirstOrDefault(c =>
                c.Conflict.CurrentValue == conflictSource.Conflict.OldValue &&
                c.Conflict.CurrentValue != null && conflictSource.Conflict.OldValue != null);

            moduleNetModel.Conflict = CreateModuleConflictByConflictType(conflictSource, pairConflictSource, wrappers, conflictDirection);
        }
    }

    private ConnectionConflictSource GetConflictByAffectedPin(Pin pin, LogicalDocument logicalDocument)
    {
        // Only pin net-name conflicts count; a conflict of any other type found for the pin yields
        // null.
        if (logicalDocument.FindConflictByObject(pin) is ConflictPinNetName conflict)
        {
            return new ConnectionConflictSource(conflict);
        }

        return null;
    }
    

    private IModuleNetConflict CreateModuleConflictByConflictType(
        ConnectionConflictSource conflictSource, ConnectionConflictSource pairConflictSource,
        PhysicalConnectionWrapper[] wrappers,
        ConflictDirection conflictDirection)
    {
        // Reuses the cached model when this conflict was already converted; otherwise it builds
        // the model, and CreateConflict caches it.
        var conflict = conflictCache.ContainsKey(conflictSource.Conflict)
            ? conflictCache[conflictSource.Conflict]
            : CreateConflict(conflictSource, conflictDirection, wrappers);

        if (pairConflictSource == null)
        {
            return conflict;
        }

        var pairConflict = pairConflictSource.Conflict;
        var pairConflictModel = conflictCache.ContainsKey(pairConflict)
            ? conflictCache[pairConflict]
            : CreateConflict(pairConflictSource, conflictDirection, wrappers);

        // Both models are wrapped in a pair model. The pair side is built with this side's
        // direction.
        return new ModuleNetPairConflict(conflict, pairConflictModel);
    }

    private ModuleNetConflict CreateConflict(
        ConnectionConflictSource conflictSource,ConflictDirection conflictDirection, PhysicalConnectionWrapper[] wrappers)
    {
        var conflict = conflictSource.Conflict;
        var conflictModel = new ModuleNetConflict(conflict.Id);
        var currentPin = conflict.Pin;
        // For a From conflict the conflicting pin becomes the From side, and the opposite pin is
        // the last pin of the first wrapper starting at it. The To branch mirrors this.
        if (conflictDirection == ConflictDirection.From)
        {
            conflictModel.FromPin = GetPinModel(currentPin, conflict);
            conflictModel.FromPin.IsConflictSource = true;
            var relatedWrapper = wrappers.FirstOrDefault(w => w.FirstPin.Equals(currentPin));
            if (relatedWrapper != null)
            {
                var relatedWrapperLastPin = relatedWrapper.LastPin;
                if (relatedWrapperLastPin != null)
                {
                    conflictModel.ToPin = GetPinModel(relatedWrapperLastPin);
                }
            }
        }
        else
        {
            conflictModel.ToPin = GetPinModel(currentPin, conflict);
            conflictModel.ToPin.IsConflictSource = true;
            var relatedWrapper = wrappers.FirstOrDefault(w => w.LastPin.Equals(currentPin));
            if (relatedWrapper != null)
            {
                var relatedWrapperFirstPin = relatedWrapper.FirstPin;
                if (relatedWrapperFirstPin != null)
                {
                    conflictModel.FromPin = GetPinModel(relatedWrapperFirstPin);
                }
            }
        }

        // Add throws on a duplicate key, and callers reach this line only after a ContainsKey
        // check.
        conflictCache.Add(conflict, conflictModel);
        // Links the model to the address model of the source that first created it.
        conflictModel.SourceModel = conflictSource.AddressModel;
        return conflictModel;
    }

    private PinModel GetPinModel(Pin pin, ConflictPinNetName conflict = null)
    {
        // A pin without a component gets ids of 0 and null names. The module name is set only when
        // the owner is a BlockObject.
        var pinModel = new PinModel
        {
            PartId = pin.Component?.Id ?? 0,
            PartName = pin.Component?.Designator,
            ModuleId = pin.Component?.Owner?.Id ?? 0,
            ModuleName = (pin.Component?.Owner as BlockObject)?.Designator,
            PinId = pin.Id,
            PinName = pin.Name
        };

        // Conflict pins show the conflict's current and old net names. Other pins show their
        // external net description and no old name.
        if (conflict != null)
        {
            pinModel.NetName = conflict.CurrentValue;
            pinModel.OldNetName = conflict.OldValue;
        }
        else
        {
            pinModel.NetName = DescriptionHelper.GetExternalNetDescription(pin);
        }

        return pinModel;
    }

    /// <summary>
    /// Источник конфликта.
    /// </summary>
    private class ConnectionConflictSource
    {
        /// <summary>
        /// .ctor
        /// </summary>
        public ConnectionConflictSource(ConflictPinNetName conflict)
        {
            Conflict = conflict;
        }

        /// <summary>
        /// Модель с адресами (пин-пин).
        /// </summary>
        public ConnectionAddressModel AddressModel { get; set; }

        /// <summary>
        /// Конфликт.
        /// </summary>
        public ConflictPinNetName Conflict { get; }
    }
}
