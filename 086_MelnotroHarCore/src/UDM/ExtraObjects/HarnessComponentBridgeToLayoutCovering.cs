/*
 * Exposes a harness layout covering through IHarnessComponentBridge so the UDM translation can
 * read it like a component. The identity, placement, designator, library and GUID getters forward
 * to the wrapped covering, while footprint, pin count, part numbering and the database-table flag
 * are fixed values. The document, project and project options are kept only for parameter
 * evaluation, length unit conversion and the document name. CollectParameterAdapters may be called
 * any number of times, and each call builds new adapters with new GUIDs.
 */
using System;
using System.Collections.Generic;
using Melnotro.Dxp.Interfaces.Attributes;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;
using Melnotro.Har.Core.Utils;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Core.UDM.ExtraObjects
{

	/// <summary>
	/// An adapter that represents a covering in the Pin Connector display mode. This adapter is used
	/// when generating the Pin Connector display mode, as covering still have certain properties that
	/// need to be maintained in order to translate that design to UDM.
	/// </summary>
	public class HarnessComponentBridgeToLayoutCovering : IHarnessComponentBridge
	{

		//------------------------------------------------
		[NotNull]
		private HarnessLayoutCovering LayoutCovering { get; }

		/// <summary>
		/// Project and ProjectOptions are used only when evaluating parameter values in
		/// CollectParameterAdapters.
		/// </summary>
		[NotNull]
		private IHarnessProject Project { get; }

		[NotNull]
		private IHarnessProjectOptions ProjectOptions { get; }

		/// <summary>
		/// Supplies the length unit and the file path, both read when the methods run rather than
		/// at construction.
		/// </summary>
		[NotNull]
		private HarnessDocument Document { get; }

		//------------------------------------------------
		public Layer2Id Id => LayoutCovering.Id;

		public RT_SchDataModel.ISchDataObject DataObject => LayoutCovering.DataObject;

		public bool IsGenericComponent => false;

		//------------------------------------------------
		public HarnessComponentBridgeToLayoutCovering([NotNull]HarnessLayoutCovering layoutCovering,
			[NotNull]HarnessDocument document, [NotNull]IHarnessProject project, [NotNull]IHarnessProjectOptions projectOptions)
		{
			LayoutCovering = layoutCovering;
			Document = document;
			Project = project;
			ProjectOptions = projectOptions;
		}

		public RT_Workspace.THarnessObjectType DM_ObjectType() => RT_Workspace.THarnessObjectType.eHarnessCoveringType;

		/// <summary>
		/// Reads the covering's parameters under the bundle object id, evaluates them, turns them
		/// into adapters and appends a Length adapter as the last entry.
		/// </summary>
		public IReadOnlyList<Adapters.ParameterAdapterBase> CollectParameterAdapters([NotNull] Adapters.DMObjectAdapter ownerObject)
		{
			var lParameters = HarnessParametersUtils.GetParametersFromComponent(LayoutCovering, Rt_Schematic.TObjectId.eHarnessBundle);
			// The only built-in value handed to evaluation is VariantName, fixed to "[No
			// Variations]".
			var builtInParams = new Dictionary<string, string>
			{
				{"VariantName", "[No Variations]"}
			};
			// Evaluation runs on lParameters before Build and its result is not assigned, so Build
			// works from the same parameter objects after evaluation.
			HarnessParametersUtils.EvaluateParameterValues(lParameters, Document, Project, ProjectOptions, builtInParams);
			var adapters = ParameterInfoAdaptersBuilder.Build(lParameters, ownerObject);
			adapters.Add(CreateLengthParameter(ownerObject));
			return adapters;
		}

		/// <summary>
		/// The value is the covering's PhysicalLength converted from internal units to a string in
		/// the document's length unit; a new GUID is drawn on every call, so the adapter id differs
		/// between calls.
		/// </summary>
		private Adapters.SpecialParameterAdapter CreateLengthParameter(Adapters.DMObjectAdapter ownerObject)
		{
			string val = Edp.Classes.Utils.HarnessUnitConverter.InternalToHarnessUnitString(LayoutCovering.PhysicalLength, Document.LengthUnit);
			return new Adapters.SpecialParameterAdapter(Guid.NewGuid(), ownerObject, "Length", val);

		}

		public IReadOnlyList<Adapters.ImplementationAdapter> CollectImplementationAdapters([NotNull] Adapters.PartAdapterBase ownerPartAdapter)
		{
			return AdapterUtils.EmptyImplementationAdapters;
		}

		public int GetLocationX()
		{
			return LayoutCovering.Location.X;
		}

		public int GetLocationY()
		{
			return LayoutCovering.Location.Y;
		}

		public int GetDesignatorLocationX()
		{
			return LayoutCovering.DesignatorLocation.X;
		}

		public int GetDesignatorLocationY()
		{
			return LayoutCovering.DesignatorLocation.Y;
		}

		public string GetFootprint()
		{
			return string.Empty;
		}

		public string GetDesignator()
		{
			return LayoutCovering.Designator;
		}

		public string GetUniqueIdName()
		{
			return LayoutCovering.GetUniqueId();
		}

		public string GetSourceLibraryName()
		{
			return LayoutCovering.SourceLibraryName;
		}

		public string GetComponentDescription()
		{
			// The description is the Covering resource text, not data read from the covering.
			return Resources.Covering;
		}

		public RT_Workspace.TComponentKind GetComponentKind()
		{
			return LayoutCovering.ComponentKind;
		}

		public int GetAllPinCount()
		{
			return 0;
		}

		/// <summary>
		/// Falls back to the string form of the covering's Id when DesignItemId is null or empty.
		/// </summary>
		public string GetDesignItemId()
		{
			if (!string.IsNullOrEmpty(LayoutCovering.DesignItemId))
				return LayoutCovering.DesignItemId;

			return LayoutCovering.Id.ToString();
		}

		public string GetVaultGUID()
		{
			return LayoutCovering.VaultGUID;
		}

		public string GetItemGUID()
		{
			return LayoutCovering.ItemGUID;
		}

		public string GetRevisionGUID()
		{
			return LayoutCovering.RevisionGUID;
		}

		public string GetComment()
		{
			return LayoutCovering.Comment;
		}

		public bool GetUseLibraryName()
		{
			return LayoutCovering.UseLibraryName;
		}

		/// <summary>
		/// Always false, even though GetDatabaseTableName forwards the covering's table name.
		/// </summary>
		public bool GetUseDBTableName()
		{
			return false;
		}

		public string GetDatabaseTableName()
		{
			return LayoutCovering.DatabaseTableName;
		}

		public string GetLibReference()
		{
			return LayoutCovering.LibReference;
		}

		/// <summary>
		/// The covering is reported as a single unlocked part numbered 1, matching GetPartsCount.
		/// </summary>
		public int GetPartId()
		{
			return 1;
		}

		public bool GetPartIdLocked()
		{
			return false;
		}

		public int GetPartsCount()
		{
			return 1;
		}

		public string GetDocumentName()
		{
			// Only the file name part of the document path is returned, not the full path.
			return Sch.Base.Utils.PathHelper.GetFileName(Document.FilePath);
		}
	}
}
