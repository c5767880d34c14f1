/*
 * Presents a layout label as a harness component of label type so that it can be handled like the
 * other bridges. Its parameters are the label's own, plus a synthetic "Label Text" parameter
 * holding the label's text. Evaluation uses only a fixed variant-name replacement, and there is no
 * length update step. The remaining getters either forward label fields or return fixed values: no
 * footprint, no pins, no implementations and a single unlocked part 1.
 */
using System.Collections.Generic;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.Utils;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Layer2Base.Design;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Har.Core.UDM.ExtraObjects
{
    public sealed class HarnessComponentBridgeToLabel : IHarnessComponentBridge
    {
        /// <summary>
        /// This string is used both as the parameter's name and as its key in the collector.
        /// </summary>
        const string LabelText = "Label Text";

        public Layer2Id Id => LayoutLabel.Id;
        public ISchDataObject DataObject => LayoutLabel.DataObject;
        public bool IsGenericComponent => false;

        HarnessLayoutLabel LayoutLabel { get; }
        IHarnessProject Project { get; }
        IHarnessProjectOptions ProjectOptions { get; }
        HarnessDocument Document { get; }

        public HarnessComponentBridgeToLabel(HarnessLayoutLabel layoutLabel, HarnessDocument document, IHarnessProject project, IHarnessProjectOptions projectOptions)
        {
            LayoutLabel = layoutLabel;
            Document = document;
            Project = project;
            ProjectOptions = projectOptions;
        }

        public THarnessObjectType DM_ObjectType() => THarnessObjectType.eHarnessLabelType;

        public IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters(DMObjectAdapter ownerObject)
        {
            HarnessParametersCollector collector = HarnessParametersUtils.GetParametersFromComponent(LayoutLabel, TObjectId.eHarnessLayoutLabel);
            // The label's current text is the parameter value, and the other text fields are left
            // empty.
            HarnessParameterInfo textParameterInfo = new(LabelText, string.Empty, LayoutLabel.Text, string.Empty, string.Empty, false, true, false, false);
            // This runs after collection, so the text parameter is stored under its key alongside
            // the label's collected parameters.
            collector.AddOrUpdate(LabelText, textParameterInfo);

            // Unlike the component bridge, there is no CurrentFootprint variable, because a label
            // reports an empty footprint.
            Dictionary<string, string> replacementVariables = new()
            {
                { "VariantName", "[No Variations]" }
            };
            // Evaluation happens only after the text parameter has been added, so it is evaluated
            // together with the rest.
            HarnessParametersUtils.EvaluateParameterValues(collector, Document, Project, ProjectOptions, replacementVariables);

            return ParameterInfoAdaptersBuilder.Build(collector, ownerObject);
        }

        /// <summary>
        /// A label has no implementations, so the shared empty adapter list is returned.
        /// </summary>
        public IReadOnlyList<ImplementationAdapter> CollectImplementationAdapters(PartAdapterBase ownerPartAdapter) => AdapterUtils.EmptyImplementationAdapters;

        public int GetLocationX() => LayoutLabel.Location.X;
        public int GetLocationY() => LayoutLabel.Location.Y;
        public int GetDesignatorLocationX() => LayoutLabel.DesignatorLocation.X;
        public int GetDesignatorLocationY() => LayoutLabel.DesignatorLocation.Y;
        /// <summary>
        /// A label has no footprint, so an empty string is returned regardless of label data.
        /// </summary>
        public string GetFootprint() => string.Empty;
        public string GetDesignator() => LayoutLabel.Designator;
        public string GetUniqueIdName() => LayoutLabel.GetUniqueId();
        public string GetSourceLibraryName() => LayoutLabel.SourceLibraryName;
        /// <summary>
        /// The description is always the Resources.Label text and is never read from the label
        /// itself.
        /// </summary>
        public string GetComponentDescription() => Resources.Label;
        public TComponentKind GetComponentKind() => LayoutLabel.ComponentKind;
        /// <summary>
        /// A label reports zero pins.
        /// </summary>
        public int GetAllPinCount() => 0;
        public string GetDesignItemId() => LayoutLabel.DesignItemId;
        public string GetVaultGUID() => LayoutLabel.VaultGUID;
        public string GetItemGUID() => LayoutLabel.ItemGUID;
        public string GetRevisionGUID() => LayoutLabel.RevisionGUID;
        public string GetComment() => LayoutLabel.Comment;
        /// <summary>
        /// Library name and database table name usage are both fixed off, even though the table
        /// name itself is still forwarded below.
        /// </summary>
        public bool GetUseLibraryName() => false;
        public bool GetUseDBTableName() => false;
        public string GetDatabaseTableName() => LayoutLabel.DatabaseTableName;
        public string GetLibReference() => LayoutLabel.LibReference;
        /// <summary>
        /// A label is treated as a single unlocked part, so the part id is 1 and the parts count is
        /// 1.
        /// </summary>
        public int GetPartId() => 1;
        public bool GetPartIdLocked() => false;
        public int GetPartsCount() => 1;
        /// <summary>
        /// Only the file name part of the document path is returned, as in the component bridge.
        /// </summary>
        public string GetDocumentName() => PathHelper.GetFileName(Document.FilePath);
    }
}
