/*
 * Imports a stackup from another technology and turns it into a standard stackup. The base
 * importer drives the process through the overridden hooks. Layer types found in the map are
 * replaced by standard types, and the stackup type is set to Standard after the base import. When
 * the source was PCBWorks, each imported layer gets a copper weight derived from its thickness.
 * After all layers are in, the top and bottom electric layers of every stack are renamed
 * automatically where nothing depends on them.
 */
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.Implementation;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.LayerStackManager.StandardStackup.Services
{
    /// <summary>
    /// Imports a stackup from another stackup technology to standard stackup technology.
    /// </summary>
    internal class StandardStackupImporter : DefaultStackupImporter
    {
        /// <summary>
        /// Both the conductive and the non-conductive PE types map to the standard signal type, so
        /// the two become indistinguishable after import.
        /// </summary>
        private static readonly Dictionary<Guid, Guid> layerTypeMap = new Dictionary<Guid, Guid>
        {
            { PELayerSchemaTypes.PELayerTypeId, StandardLayerSchemaTypes.PlaneLayerTypeId },
            { PELayerSchemaTypes.PEConductiveLayerTypeId, StandardLayerSchemaTypes.SignalLayerTypeId },
            { PELayerSchemaTypes.PENonConductiveLayerTypeId, StandardLayerSchemaTypes.SignalLayerTypeId },
            { PELayerSchemaTypes.PEIsolationLayerTypeId, StandardLayerSchemaTypes.IsolationLayerTypeId },
            { PELayerSchemaTypes.PECoreLayerTypeId, StandardLayerSchemaTypes.CoreLayerTypeId },
            { PELayerSchemaTypes.PEPrepregLayerTypeId, StandardLayerSchemaTypes.PrepregLayerTypeId }
        };

        /// <summary>
        /// Holds the document's stackup type as seen at construction, so later import steps can
        /// still branch on the source technology.
        /// </summary>
        private readonly StackupType sourceStackupType;

        public StandardStackupImporter(IStackupDocumentInternal document) : base(document)
        {
            sourceStackupType = document.Stackup.Type;
        }

        protected override void ImportStackup(StackupDataModel stackupDataModel)
        {
            base.ImportStackup(stackupDataModel);

            // The type is set only after the base import has run, so every base step still works
            // with the data model's earlier type.
            stackupDataModel.SetStackupType(StackupType.Standard);
        }

        protected override Guid? SubstituteLayerType(ILayer layer, ILayerStack stack)
        {
            // Types missing from the map yield null rather than a substitute id.
            if (layerTypeMap.TryGetValue(layer.TypeId, out Guid substituteLayerTypeId))
            {
                return substituteLayerTypeId;
            }

            return null;
        }

        protected override bool ImportLayer(StackupDataModel stackupDataModel, ILayer layer, ILayerStack stack)
        {
            bool imported = base.ImportLayer(stackupDataModel, layer, stack);

            // The weight is written only for layers the base actually imported, and only for
            // PCBWorks sources. It is computed from the layer's thickness by
            // CopperWeightToThicknessConverter.ThicknessToWeight.
            if (imported && sourceStackupType == StackupType.PCBWorks)
            {
                using (StackupDataModel.UpdateLayerScope scope = stackupDataModel.NewUpdateLayerScope())
                {
                    stackupDataModel.UpdateLayerProperty(scope, layer.LayerId, "Weight",
                        CopperWeightToThicknessConverter.ThicknessToWeight(layer.Thickness), true);
                }
            }

            return imported;
        }

        protected override void ImportLayers(StackupDataModel stackupDataModel)
        {
            base.ImportLayers(stackupDataModel);

            // Renaming runs after the base has imported every layer, so the stack infos and layers
            // it reads already exist.
            ConvertLayerNames(stackupDataModel);
        }

        private void ConvertLayerNames(StackupDataModel stackupDataModel)
        {
            // Renaming is skipped when there is no document, when the document is read-only, or
            // while new document data is being loaded.
            if (Document == null || Document.IsReadOnly || Document.IsLoadingNewDocumentData)
            {
                return;
            }

            IStackupIntegrationEditor integrationEditor = stackupDataModel.DocumentServices?.IntegrationServicesProvider?.IntegrationEditor;
            if (integrationEditor == null)
            {
                return;
            }

            using (StackupDataModel.UpdateLayerScope scope = stackupDataModel.NewUpdateLayerScope())
            {
                // BeginLayerCheck and EndLayerCheck bracket the dependency queries, and the
                // finally block guarantees EndLayerCheck runs even if a rename throws.
                integrationEditor.BeginLayerCheck(Document);

                try
                {
                    foreach (ILayerStack stack in stackupDataModel.Stackup.Stacks)
                    {
                        ILayerStackInfo stackInfo = stack.LayerStackInfo;

                        foreach (ILayer layer in stack.Layers
                                                        .Where(l => !l.IsPELayer()))
                        {
                            if (stackInfo.TopElectricLayer == layer ||
                                stackInfo.BotElectricLayer == layer)
                            {
                                if (!integrationEditor.LayerHaveDependencies(layer.LayerId, Document))
                                {
                                    string name = Document.StackupInfoService.GetLayerAutoName(layer.LayerId, null, true);

                                    stackupDataModel.UpdateLayerName(scope, layer.LayerId, name);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    integrationEditor.EndLayerCheck(Document);
                }
            }
        }
    }
}
