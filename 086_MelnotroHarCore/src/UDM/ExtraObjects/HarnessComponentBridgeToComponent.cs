/*
 * Adapts a HarnessComponentBase to the component bridge contract. Almost every getter simply
 * forwards to the wrapped component. Parameter adapters come from a pipeline: collect the
 * component's parameters, refresh length values, evaluate them against document and project
 * settings with replacement variables, then build the adapters. Implementation adapters are
 * produced in a stable sorted order. The document, project and options are set once in the
 * constructor and used only by the parameter pipeline and the document name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;
using Melnotro.Har.Core.Utils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Layer2Base.Design;
using RT_Workspace;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Har.Core.UDM.ExtraObjects
{
    public sealed class HarnessComponentBridgeToComponent : IHarnessComponentBridge
    {
        public Layer2Id Id => ComponentBase.Id;
        public ISchDataObject DataObject => ComponentBase.DataObject;
        public bool IsGenericComponent => ComponentBase.IsGenericComponent;

        /// <summary>
        /// These members have getters only and are assigned once in the constructor.
        /// </summary>
        HarnessComponentBase ComponentBase { get; }
        IHarnessProject Project { get; }
        IHarnessProjectOptions ProjectOptions { get; }
        HarnessDocument Document { get; }

        public HarnessComponentBridgeToComponent(HarnessComponentBase componentBase, HarnessDocument document, IHarnessProject project, IHarnessProjectOptions projectOptions)
        {
            ComponentBase = componentBase;
            Document = document;
            Project = project;
            ProjectOptions = projectOptions;
        }

        public THarnessObjectType DM_ObjectType() => THarnessObjectType.eHarnessComponentType;

        public IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters(DMObjectAdapter ownerObject)
        {
            // Gathers the component's own parameters under the harness component object kind.
            HarnessParametersCollector collector = HarnessParametersUtils.GetParametersFromComponent(ComponentBase, TObjectId.eHarnessComponent);

            // The footprint variable takes the component's current footprint, while the variant
            // name is always the fixed no-variations text, since no variant is applied here.
            Dictionary<string, string> replacementVariables = new()
            {
                { "CurrentFootprint", ComponentBase.Footprint },
                { "VariantName", "[No Variations]" }
            };

            // Length parameters are refreshed before evaluation, so evaluated values are computed
            // from the updated lengths rather than stale ones.
            HarnessParametersUtils.UpdateLengthParameters(collector, Document, ComponentBase);
            HarnessParametersUtils.EvaluateParameterValues(collector, Document, Project, ProjectOptions, replacementVariables);

            return ParameterInfoAdaptersBuilder.Build(collector, ownerObject);
        }

        /// <summary>
        /// Builds one adapter per implementation, each with a fresh Guid. The adapter ids therefore
        /// differ on every call, even for an unchanged component.
        /// </summary>
        public IReadOnlyList<ImplementationAdapter> CollectImplementationAdapters(PartAdapterBase ownerPartAdapter)
        {
            List<ImplementationAdapter> adapters = new();

            // Implementations are sorted by ModelName, with ties broken by ModelType, both using
            // AlphaNumericComparatorFast. This keeps the adapter order independent of the stored
            // order.
            foreach (HarnessImplementation componentImpl in ComponentBase.Implementations
                                                                    .OrderBy(componentImpl => componentImpl.ModelName, AlphaNumericComparatorFast.Instance)
                                                                    .ThenBy(componentImpl => componentImpl.ModelType, AlphaNumericComparatorFast.Instance))
            {
                adapters.Add(new ImplementationAdapter(Guid.NewGuid(), componentImpl, ownerPartAdapter));
            }

            return adapters;
        }

        public int GetLocationX() => ComponentBase.Location.X;
        public int GetLocationY() => ComponentBase.Location.Y;
        public int GetDesignatorLocationX() => ComponentBase.DesignatorLocation.X;
        public int GetDesignatorLocationY() => ComponentBase.DesignatorLocation.Y;
        public string GetFootprint() => ComponentBase.Footprint;
        public string GetDesignator() => ComponentBase.Designator;
        public string GetUniqueIdName() => ComponentBase.GetUniqueId();
        public string GetSourceLibraryName() => ComponentBase.SourceLibraryName;
        public string GetComponentDescription() => ComponentBase.ComponentDescription;
        public TComponentKind GetComponentKind() => ComponentBase.ComponentKind;
        public int GetAllPinCount() => ComponentBase.AllPinCount;
        public string GetDesignItemId() => ComponentBase.DesignItemId;
        public string GetVaultGUID() => ComponentBase.VaultGUID;
        public string GetItemGUID() => ComponentBase.ItemGUID;
        public string GetRevisionGUID() => ComponentBase.RevisionGUID;
        public string GetComment() => ComponentBase.Comment;
        public bool GetUseLibraryName() => ComponentBase.UseLibraryName;
        public bool GetUseDBTableName() => ComponentBase.UseDBTableName;
        public string GetDatabaseTableName() => ComponentBase.DatabaseTableName;
        public string GetLibReference() => ComponentBase.LibReference;
        /// <summary>
        /// Reports the component's current part id.
        /// </summary>
        public int GetPartId() => ComponentBase.CurrentPartId;
        public bool GetPartIdLocked() => ComponentBase.PartIdLocked;
        public int GetPartsCount() => ComponentBase.GetPartsCount();
        /// <summary>
        /// Only the file name part of the document path is returned, not the full path.
        /// </summary>
        public string GetDocumentName() => PathHelper.GetFileName(Document.FilePath);
    }
}
