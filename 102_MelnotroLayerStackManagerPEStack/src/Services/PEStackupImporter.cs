/*
 * Imports stackups into PE form. The imported stackup is marked Printed, and standard layer types
 * are mapped to PE types through a fixed table. After the base layer import, PE layers without
 * dependencies are renamed to their position-based auto names. All renames share one layer update
 * scope and run between BeginLayerCheck and EndLayerCheck, with EndLayerCheck placed in finally so
 * it runs even if a rename throws.
 */
using System;
using System.Collections.Generic;
using Melnotro.LayerStackManager.Implementation;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using Melnotro.ExtensibleLibraries;
using System.Linq;

namespace Melnotro.LayerStackManager.PEStackup.Services
{
    internal class PEStackupImporter : DefaultStackupImporter
    {
        public PEStackupImporter(IStackupDocumentInternal document) : base(document)
        { }

        /// <summary>
        /// Foil, signal and plane all become PE conductive; only these six standard types are
        /// mapped.
        /// </summary>
        private static readonly Dictionary<Guid, Guid> layerTypeMap = new Dictionary<Guid, Guid>
        {
            {StandardLayerSchemaTypes.FoilLayerTypeId, PELayerSchemaTypes.PEConductiveLayerTypeId}, 
            {StandardLayerSchemaTypes.SignalLayerTypeId, PELayerSchemaTypes.PEConductiveLayerTypeId},
            {StandardLayerSchemaTypes.PlaneLayerTypeId, PELayerSchemaTypes.PEConductiveLayerTypeId},
            {StandardLayerSchemaTypes.IsolationLayerTypeId, PELayerSchemaTypes.PEIsolationLayerTypeId},
            {StandardLayerSchemaTypes.CoreLayerTypeId, PELayerSchemaTypes.PECoreLayerTypeId},
            {StandardLayerSchemaTypes.PrepregLayerTypeId, PELayerSchemaTypes.PEPrepregLayerTypeId},
        };

        protected override void ImportStackup(StackupDataModel stackupDataModel)
        {
            base.ImportStackup(stackupDataModel);
            // Set after the base import, so the stackup ends up typed Printed.
            stackupDataModel.SetStackupType(StackupType.Printed);
        }

        /// <summary>
        /// Substitute layer type
        /// </summary>
        protected override Guid? SubstituteLayerType(ILayer layer,  ILayerStack stack)
        {
            // Types missing from the table, such as a solder mask, give null.
            if (layerTypeMap.TryGetValue(layer.TypeId, out var newLayerType))
                return newLayerType;

            return null;
        }

        protected override void ImportLayers(StackupDataModel stackupDataModel)
        {
            base.ImportLayers(stackupDataModel);
            // Runs after the base import, so the layers to rename already exist in the model.
            ConvertLayerNames(stackupDataModel);
        }

        /// <summary>
        /// Renames layers without dependencies to the default system naming
        /// </summary>
        /// <param name="stackupDataModel"></param>
        private void ConvertLayerNames(StackupDataModel stackupDataModel)
        {
            // Renaming is skipped when there is no document, when it is read-only, or while new
            // document data is loading.
            if (Document is null || Document.IsReadOnly || Document.IsLoadingNewDocumentData)
                return;

            var predicateEditor = stackupDataModel.DocumentServices?.IntegrationServicesProvider?.IntegrationEditor;
            if (predicateEditor is null)
                return;

            // One scope covers every rename; it is disposed at method end, after the finally block
            // has already called EndLayerCheck.
            using var _ = stackupDataModel.NewUpdateLayerScope();

            predicateEditor.BeginLayerCheck(Document);

            try
            {
                foreach (var stack in stackupDataModel.Stackup.Stacks)
                {
                    foreach (var layer in stack.Layers.Where(l => l.IsPELayer()))
                    {
                        if (!predicateEditor.LayerHaveDependencies(layer.LayerId, Document))
                        {
                            var stackupInfoService = Document.StackupInfoService;
                            // positionBase true makes PE layers named from their layer number,
                            // e.g. "Layer 3".
                            var layerName = stackupInfoService.GetLayerAutoName(layer.LayerId, positionBase: true);
                            stackupDataModel.UpdateLayerName(_, layer.LayerId, layerName);
                        }
                    }
                }
            }
            finally
            {
                predicateEditor.EndLayerCheck(Document);
            }
        }
    }
}
