/*
 * Finds the PCB footprint of a harness component and writes what it finds into that component's
 * image parameters. UpdateModels and UpdateModelFile block on async helpers that first call
 * CreateModelDetails to get the current PCBLIB implementation and the component-service details.
 * GetFootprintByCurrentItem then matches the model name against those details, or falls back to an
 * integrated-library search built from the implementation's first datafile link. The footprint
 * path and pattern are awaited together, after which the parameter gets either its library path,
 * model name and managed flag, or a refreshed model file id and MCAD hash. The only state shared
 * across calls is the component given to the constructor.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes.ComponentService;
using Melnotro.Edp.Interfaces.ComponentService.Data;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.Interfaces;
using RT_IntegratedLibrary;
using RT_Library;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using Melnotro.Edp.Interfaces.ComponentService;

namespace Melnotro.Sch.DataModel.Utils.FootprintUtils
{
    public class FootprintRetriever
    {
        public FootprintRetriever(ISchHarnessComponent component)
        {
            Component = component;
        }

        /// <summary>
        /// Set once in the constructor. Every lookup below reads the component's current PCBLIB
        /// implementation from it.
        /// </summary>
        private ISchHarnessComponent Component { get; }

        /// <summary>
        /// Reads only datafile link 0. When that link is missing, eLibIdentifierKind_Any is
        /// returned so the library search is not limited to one identifier kind.
        /// </summary>
        private TLibIdentifierKind GetLibraryIdentifierKind()
        {
            var implementation = Component.GetState_ImplementationCurrentByModelType("PCBLIB");
            var datafileLink = implementation.GetState_SchDatafileLink(0);
            return datafileLink != null ? datafileLink.GetState_LibIdentifierKind() : TLibIdentifierKind.eLibIdentifierKind_Any;
        }

        /// <summary>
        /// The string returned has to fit the kind from GetLibraryIdentifierKind. Name kinds give
        /// the library identifier, a full-path kind gives the link's location, any other kind gives
        /// an empty string, and a missing link gives null.
        /// </summary>
        private string GetLibraryIdentifier()
        {
            var implementation = Component.GetState_ImplementationCurrentByModelType("PCBLIB");
            var datafileLink = implementation.GetState_SchDatafileLink(0);
            if (datafileLink is null)
                return null;

            var libIdentifierKind = datafileLink.GetState_LibIdentifierKind();
            switch (libIdentifierKind)
            {
                case TLibIdentifierKind.eLibIdentifierKind_NameNoType:
                case TLibIdentifierKind.eLibIdentifierKind_NameWithType:
                    return datafileLink.GetState_LibraryIdentifier();
                case TLibIdentifierKind.eLibIdentifierKind_FullPath:
                    return datafileLink.GetState_Location();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The source path is looked up only after a library path has been found. If none is found,
        /// LibraryPath is null or empty and LibrarySource stays empty.
        /// </summary>
        private LibraryFootprintInfo FindPcbFootprint(TLibIdentifierKind libIdentifierKind, string libraryIdentifier, string name)
        {
            IIntegratedLibraryManager integratedLibraryManager = EDP.Utils.LoadIntegratedLibraryManager();
            string libraryPath = integratedLibraryManager.FindDatafileEntityDatafilePath(
                libIdentifierKind, libraryIdentifier, name, "PCBLIB", true);

            string librarySource = string.Empty;
            if (!string.IsNullOrEmpty(libraryPath))
            {
                librarySource = integratedLibraryManager.FindDatafileEntitySourceDatafilePath(
                    libIdentifierKind, libraryIdentifier, name, "PCBLIB", true);
            }

            return new LibraryFootprintInfo(name, libraryPath, librarySource);
        }

        /// <summary>
        /// A footprint from the component details is preferred; for example, a model name "soic8"
        /// matches a footprint named "SOIC8" because the comparison ignores case. When nothing
        /// matches, a local-library preview model is built from the searched library path only, so
        /// LibrarySource goes unused here.
        /// </summary>
        private FootprintAccessData GetFootprintByCurrentItem(ComponentDetails componentDetails, string footprintName)
        {
            PreviewModel footprint = componentDetails.Footprints.FirstOrDefault(f => string.Equals(footprintName, f.Name, StringComparison.InvariantCultureIgnoreCase));

            if (footprint is null)
            {
                var libraryFootprintInfo = FindPcbFootprint(GetLibraryIdentifierKind(), GetLibraryIdentifier(), footprintName);
                footprint = new PreviewModelLocalLibrary(footprintName, libraryFootprintInfo.LibraryPath);
            }

            return new FootprintAccessData(footprint.Pattern, footprint.FilePath);
        }

        /// <summary>
        /// The component is cast to IParametrizedGroup, a parameter with empty name and value is
        /// added, and the result is null if the added parameter is not an ISch_ImageParameter.
        /// </summary>
        private ISch_ImageParameter CreateImageParameter()
        {
            ((IParametrizedGroup) Component).AddImageParameter(string.Empty, string.Empty, out var parameter);
            return parameter as ISch_ImageParameter;
        }

        /// <summary>
        /// A vault specification is used only when both the vault GUID and the revision GUID are
        /// non-empty. Otherwise the component is identified by source library, table name and
        /// design item id. Service failures are logged and turned into null, which callers treat as
        /// "no details".
        /// </summary>
        private static ComponentDetails GetDetailsForComponent(ComponentIdentification componentData)
        {
            SpecificationComponent specComponent;
            if (!string.IsNullOrEmpty(componentData.VaultGUID) && !string.IsNullOrEmpty(componentData.RevisionGUID))
            {
                specComponent = new SpecificationVaultComponent(componentData.VaultGUID, componentData.RevisionGUID);
            }
            else
            {
                specComponent = new SpecificationLibraryId(componentData.SourceLibraryName, componentData.DatabaseTableName, componentData.DesignItemId, true);
            }

            var componentService = new Edp.Classes.ComponentService.ComponentService();

            try
            {
                return componentService.GetComponentDetail(specComponent);
            }
            catch(Exception e)
            {
                Logger.Error(e, null);
            }

            return null;
        }

        private static void CreateModelDetails(ISchHarnessComponent component, out string modelName, out bool isCurrent,
            out ComponentDetails details)
        {
            // The outputs are set first so the early return below leaves an empty name, false and
            // null details, which makes both callers skip all work.
            modelName = string.Empty;
            isCurrent = false;

            details = null;
            try
            {
                var componentData = new ComponentIdentification(component);
                
                var implementation = component.GetState_ImplementationCurrentByModelType("PCBLIB");
                if(implementation == null)
                {
                    return;
                }

                modelName = implementation.GetState_ModelName();
                isCurrent = implementation.GetState_IsCurrent();
                
                details = GetDetailsForComponent(componentData);
            }
            catch (Exception e)
            {
                // Any exception from the identification or implementation calls is rethrown
                // wrapped. Exceptions from GetDetailsForComponent do not reach this point because
                // it catches them itself.
                throw CreateMeaningfulException(e);
            }
        }
        
        // if underlying component has physical footprint then we need to update physical model data inside schematic parameter.
        private async Task UpdatePhysicalModel(EngineObjects.SchImageParameter parameter)
        {
            CreateModelDetails(Component, out var name, out var isCurrent, out var details);

            if(details != null)
            {
                var footprintData = GetFootprintByCurrentItem(details, name);
                // Both tasks are obtained before either is awaited, so the path lookup and the
                // pattern lookup are both in hand before the first await.
                var footprintPathTask = footprintData.FilePath.Value;
                var footprintPatternTask = footprintData.Pattern.Value;

                var footprintPath = await footprintPathTask;
                var footprintPattern = await footprintPatternTask;
                var isManaged = footprintData.IsManaged;

                // The parameter is updated whenever details exist, even when the model is not
                // current. Only the block below depends on isCurrent.
                parameter.SetState_LibraryPath(footprintPath);
                parameter.SetState_ModelName(footprintPattern);
                parameter.SetState_IsModelManaged(isManaged);

                if (isCurrent && Component is ISchPhysicalModelsOwner physicalModelsOwner)
                {
                    // After the owner takes the new model, the component and its document are
                    // redrawn and the view gets a full update, so the new footprint shows without
                    // further user action.
                    physicalModelsOwner.UpdatePhysicalModel(parameter);
                    (Component as ISch_GraphicalObject)?.GraphicallyInvalidate();
                    (Component as ISch_GraphicalObject)?.GetState_OwnerSchDocument()?.GraphicallyInvalidate();
                    Component.GetDocument()?.GetState_ViewNotifier()?.Notify_FullUpdate();
                }
            }
        }

        private async Task UpdateModelFileAsync(EngineObjects.SchImageParameter schImageParameter)
        {
            CreateModelDetails(Component, out var name, out var isCurrent, out var details);

            if(details != null)
            {
                var footprintData = GetFootprintByCurrentItem(details, name);
                var footprintPathTask = footprintData.FilePath.Value;
                var footprintPatternTask = footprintData.Pattern.Value;

                var footprintPath = await footprintPathTask;
                var footprintPattern = await footprintPatternTask;
                var isManaged = footprintData.IsManaged;

                if (isCurrent && Component is ISchPhysicalModelsOwner)
                {
                    // These start as empty values passed by ref. They are copied into the
                    // parameter only when UpdateModelFile reports success, so on failure the
                    // parameter keeps its old id and hash.
                    Guid modelFileID = Guid.Empty;
                    string mcadModelHash = string.Empty;
                    if(PcbLibraryUtils.UpdateModelFile(footprintPath, footprintPattern, isManaged, ref modelFileID, ref mcadModelHash))
                    {
                        schImageParameter.SetState_ModelFileId(modelFileID);
                        schImageParameter.SetState_McadModelHash(mcadModelHash);
                    }
                }
            }
        }

        /// <summary>
        /// Parameters are handled one at a time, each blocking until its update finishes. Only the
        /// engine's SchImageParameter type is updated. A failure surfaces from Wait as an
        /// AggregateException and stops the remaining parameters.
        /// </summary>
        public void UpdateModels()
        {
            foreach(var obj in SchIterator.GetObjects<ISch_Parameter>(Component))
            {
                if(obj is EngineObjects.SchImageParameter p)
                    UpdatePhysicalModel(p).Wait();
            }
        }

        /// <summary>
        /// Any other implementation of ISchImageParameter is ignored without error.
        /// </summary>
        public void UpdateModelFile(ISchImageParameter parameter)
        {
            if(parameter is EngineObjects.SchImageParameter p)
                UpdateModelFileAsync(p).Wait();
        }

        /// <summary>
        /// The new exception keeps the original as its inner exception and also copies its message,
        /// source and stack trace into Data, so logs that show only Data still carry them.
        /// </summary>
        private static Exception CreateMeaningfulException(Exception e)
        {
            return new Exception("Application has stopped", e)
            {
                Data =
                {
                    {"where", "Inside FootprintRetriever part of possible shared resource"},
                    {
                        "when",
                        $"When trying to receive footprint from {typeof(ISchComponent)} on Save or ImportFromWiringToLayout"
                    },
                    {"originalException", e},
                    {"originalCallStack", e.StackTrace},
                    {"originalMessage", e.Message},
                    {"originalSource", e.Source}
                }
            };
        }
    }
}
