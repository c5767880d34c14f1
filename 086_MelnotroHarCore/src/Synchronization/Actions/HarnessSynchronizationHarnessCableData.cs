/*
 * Synchronizes a layout cable with its wiring cable. Execute on an existing, up-to-date cable only
 * records the wiring-to-layout id pair and marks the cable so RecreateIds makes no change. The
 * create subclass instead calls CopyDataFromWiringToLayout, which copies designator, comment,
 * description, connected wire ids, library identifiers, component kind and parameters. RecreateIds
 * uses the supplied id mapping to rewrite the connected-wire ids inside a data-model update on the
 * cable's owner.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Har.Core.Synchronization.Actions
{
    /// <summary>
    /// Action for synchronizing Harness Cables.
    /// </summary>
    internal class HarnessSynchronizationHarnessCableData : HarnessSynchronizationActionBase
    {
        /// <summary>
        /// Gets corresponding data of wiring.
        /// </summary>
        protected ISchDataHarnessCable WiringDataCable => WiringObject as ISchDataHarnessCable;

        /// <summary>
        /// Gets corresponding data of layout.
        /// </summary>
        protected ISchDataHarnessCableData LayoutDataCableData => LayoutObject as ISchDataHarnessCableData;

        /// <summary>
        /// Constructor.
        /// </summary>
        public HarnessSynchronizationHarnessCableData(IIdSynchronizer idSynchronizer, ISchDataContainer wiringObject,
            ISchDataContainer layoutObject, ISchHarnessDocument destinationDocument)
            : base(idSynchronizer, wiringObject, layoutObject, destinationDocument)
        {
        }

        /// <inheritdoc/>
        public override void Execute()
        {
            // The flag is set before registering so that the later RecreateIds call leaves this
            // cable's wire ids as they are.
            SkipRecreateIds = true;
            RegisterLayoutUniqueId();

            Message = GetObjectDescription(WiringDataCable) + " is up to date";
        }

        /// <inheritdoc/>
        public override void RecreateIds(IReadOnlyDictionary<string, string> wiringToLayoutIds)
        {
            if (SkipRecreateIds)
            {
                return;
            }

            // The connected wire ids are passed through the supplied dictionary, which is keyed by
            // wiring id.
            var recreatedIds = GetRecreatedIds(wiringToLayoutIds, LayoutDataCableData.ConnectedWiresUniqueIds);

            // The assignment runs inside InvokeDataModelObjectUpdate for the owner. A null result
            // is stored as an empty list, so the property is never left null.
            InvokeDataModelObjectUpdate(
                LayoutDataCableData.GetOwner(),
                () => { LayoutDataCableData.ConnectedWiresUniqueIds = recreatedIds ?? ListUtils.EmptyStringList; });
        }

        /// <summary>
        /// Copies data from wiring data to layout.
        /// </summary>
        protected void CopyDataFromWiringToLayout()
        {
            LayoutDataCableData.Designator = WiringDataCable.GetDesignator().GetText();
            LayoutDataCableData.Comment = WiringDataCable.GetComment().GetText();
            LayoutDataCableData.Description = WiringDataCable.GetDescription().GetText();
            // A new list is built so the layout cable does not share the wiring cable's list
            // instance.
            LayoutDataCableData.ConnectedWiresUniqueIds = new List<string>(WiringDataCable.ConnectedWiresUniqueIds);
            // The library fields are read only when the wiring cable also implements
            // ISchDataHarnessLibraryConnectivity. Otherwise each one becomes an empty string.
            LayoutDataCableData.VaultGUID = (WiringDataCable as ISchDataHarnessLibraryConnectivity)?.GetVaultGUID() ?? string.Empty;
            LayoutDataCableData.ItemGUID = (WiringDataCable as ISchDataHarnessLibraryConnectivity)?.GetItemGUID() ?? string.Empty;
            LayoutDataCableData.RevisionGUID = (WiringDataCable as ISchDataHarnessLibraryConnectivity)?.GetRevisionGUID() ?? string.Empty;
            LayoutDataCableData.DesignItemId = (WiringDataCable as ISchDataHarnessLibraryConnectivity)?.GetDesignItemId() ?? string.Empty;
            LayoutDataCableData.SourceLibraryName = (WiringDataCable as ISchDataHarnessLibraryConnectivity)?.GetSourceLibraryName() ?? string.Empty;
            LayoutDataCableData.SetComponentKind(WiringDataCable.GetComponentKind());
            // Parameters are copied last, after the scalar fields.
            CopyDataParametersFromWiringToLayout();
        }

        /// <summary>
        /// Registers unique id of layout object.
        /// </summary>
        protected void RegisterLayoutUniqueId()
        {
            // Pairs the wiring origin id stored on the layout data with the layout's own unique
            // id. On the create path, the origin id has to be set before this runs.
            IdSynchronizer.RegisterLayoutUniqueId(LayoutDataCableData.WiringDiagramOriginUniqueId, LayoutDataCableData.GetUniqueId());
        }
    }
}
