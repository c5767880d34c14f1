/*
 * Adapts export requests into the objects the host's drag and drop reads. A common base keeps the
 * image, window, cursor and cancel flag that the host sets, and each sealed class copies its
 * request's data into a list when it is built. The host reads the lists by count and index, then
 * calls the matching Add...ToSchComponent method to write the data onto an ISchComponent as
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.SupplyDataInsertion;
using Melnotro.Edp.PartSearch.Plugin.EdpInteraction.DtoImpl;
using RT_DragDrop;
using Rt_Schematic;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction.DragDrop
{
    /// <summary>What the host's drag and drop asks of a dragged object: its image, window and cursor, and whether it was cancelled.</summary>
    internal abstract class DragDropObjectBase : IDragDropObject
    {
        /// <summary>
        /// This flag is false until the host calls SetCancelDragDrop, which is the only code here
        /// that writes it.
        /// </summary>
        private bool cancelled;

        public IntPtr DragImage { get; private set; }

        public IntPtr SourceWindow { get; private set; }

        public UIntPtr Cursor { get; private set; }

        public bool GetCancelDragDrop() => cancelled;

        public void SetCancelDragDrop(bool argValue) => cancelled = argValue;

        public void SetDragImage(IntPtr argValue) => DragImage = argValue;

        public void SetSourceWindow(IntPtr argValue) => SourceWindow = argValue;

        public void SetCursor(UIntPtr argValue) => Cursor = argValue;
    }

    /// <summary>Dragged parameters (name and value), as the host's supplier manager reads them.</summary>
    internal sealed class ParametersDragDropObject : DragDropObjectBase, RT_SupplierManager.IDragDropParameters
    {
        private readonly IList<KeyValuePair<string, string>> parameters;

        public ParametersDragDropObject(ParametersExportRequest request)
        {
            // A null request or null Parameters gives an empty list. ToList fixes the order once,
            // so index N in GetParameter always means the same pair.
            parameters = (request?.Parameters ?? new Dictionary<string, string>()).ToList();
        }

        public int ParameterCount() => parameters.Count;

        /// <summary>
        /// Each call builds a new ItemParameter with no unit, so the host reads its unit as an
        /// empty string. An index outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public Rt_MelnotroLibrary.IItemParameter GetParameter(int argIndex) => new ItemParameter(parameters[argIndex].Key, parameters[argIndex].Value);

        /// <summary>Each parameter the component does not have yet is added as a text parameter.</summary>
        public void AddSupplierParametersToSchComponent(SCHInterfaces.ISchComponent argComponent)
        {
            // With a null component the lookup gives null for every key, so every pair passes the
            // filter, and the null-conditional AddParameter then does nothing.
            foreach (var parameter in parameters.Where(p => argComponent?.GetState_ParameterByName(p.Key) == null))
            {
                argComponent?.AddParameter(TParameterType.eParameterType_String, parameter.Key, parameter.Value);
            }
        }
    }

    /// <summary>Dragged datasheet links.</summary>
    internal sealed class DatasheetsDragDropObject : DragDropObjectBase, RT_SupplierManager.IDragDropDataSheets
    {
        private readonly IList<string> urls;

        public DatasheetsDragDropObject(DatasheetsExportRequest request)
        {
            urls = (request?.DatasheetUrls ?? Enumerable.Empty<string>()).ToList();
        }

        public int DataSheetCount() => urls.Count;

        public string GetDataSheetURL(int argIndex) => urls[argIndex];

        /// <summary>
        /// Each link becomes the component's next "ComponentLink{N}URL" / "ComponentLink{N}Description"
        /// pair (the host's names), numbered from 1 after those it has.
        /// </summary>
        public void AddDataSheetsToSchComponent(SCHInterfaces.ISchComponent argComponent)
        {
            if (argComponent == null)
            {
                return;
            }

            // index carries over from one URL to the next, so numbering continues past links added
            // earlier in this loop. Example: the component has links 1 and 2. The first URL skips
            // to 3 and adds URL 3 and Description 3, and the second URL finds 3 taken and uses 4.
            int index = 1;
            foreach (var url in urls)
            {
                // Only the URL name is checked for being taken; the description name is then
                // written under the same number.
                while (argComponent.GetState_ParameterByName(LinkName(RT_SupplierManager.Consts.cComponentLinkURLParameterName, index)) != null)
                {
                    index++;
                }

                argComponent.AddParameter(TParameterType.eParameterType_String, LinkName(RT_SupplierManager.Consts.cComponentLinkURLParameterName, index), url);
                argComponent.AddParameter(TParameterType.eParameterType_String, LinkName(RT_SupplierManager.Consts.cComponentLinkDescriptionParameterName, index), "Datasheet");
            }
        }

        private static string LinkName(string pattern, int index) => pattern.Replace("%d", index.ToString());
    }

    /// <summary>Dragged supplier offers, one entry per offer of each part.</summary>
    internal sealed class SupplierLinksDragDropObject : DragDropObjectBase, RT_SupplyChain.IDragDropSupplierParts
    {
        private readonly IList<SupplierPart> supplierParts;

        public SupplierLinksDragDropObject(SupplierLinksExportRequest request)
        {
            // Flattens each manufacturer part's offers into one entry per offer, in dictionary
            // order and then offer order. A null offer list counts as none.
            supplierParts = (request?.SupplierLinks ?? new Dictionary<Melnotro.Edp.SupplyChain.Contracts.Dto.ManufacturerPart, IEnumerable<Melnotro.Edp.SupplyChain.Contracts.Dto.SupplierPart>>())
                .SelectMany(pair => (pair.Value ?? Enumerable.Empty<Melnotro.Edp.SupplyChain.Contracts.Dto.SupplierPart>()).Select(link => new SupplierPart(pair.Key, link)))
                .ToList();
            IncludeParameters = request?.IncludeParameters ?? false;
        }

        public bool IncludeParameters { get; }

        public int SupplierPartsCount() => supplierParts.Count;

        public RT_SupplyChain.ISupplierPart GetSupplierPart(int argIndex) => supplierParts[argIndex];

        /// <summary>
        /// The parameter flag comes from the caller, not from IncludeParameters, and each part
        /// writes itself onto the component in list order.
        /// </summary>
        public void AddSupplierPartsToSchComponent(SCHInterfaces.ISchComponent argComponent, bool argAddParameters)
        {
            foreach (var part in supplierParts)
            {
                part.AddSupplierPartToSchComponent(argComponent, argAddParameters);
            }
        }
    }
}
