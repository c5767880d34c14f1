/*
 * Recomputes sheet numbers on the input project before compilation while auto sheet numbering is
 * on, and registers a post-compile step that copies the updated sheet parameters into the original
 * project's schematics. Recomputation happens when an earlier update is still pending, the option
 * was just turned on, schematic entries or sheets differ, or the document order or
 * device-sheet-editing setting changed. pendingNotification is set on registration and cleared by
 * the registered action itself, so recomputation repeats on later calls until that action has run.
 */
namespace Melnotro.Sch.Compilation.Compiler.Plugins.PreCompile
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Base.Utils;
	using Core.Design;
	using Core.Interfaces;
	using Core.ProjectUtils;
	using Core.Utils;
	using Layer2Base.Design;
	using PluginsUtils;
	using SignalCreator.ProjectUtils;
	using Utils;


	public class SheetNumberingUpdaterPlugin : IPreCompilerPlugin
	{
		/// <summary>
		/// The project whose schematics receive the updated parameters. It is set once at
		/// construction and is separate from input.Project.
		/// </summary>
		private readonly ProjectData originalProject;
		private bool prevAutoSheetNumberingOptionValue;
		private Guid prevProjectDocumentsOrderId;
		private bool prevAllowDeviceSheetEditingOptionValue;
		/// <summary>
		/// True from registering a notification until that notification's action runs.
		/// </summary>
		private bool pendingNotification;

		public string Name => nameof(SheetNumberingUpdater);


		public SheetNumberingUpdaterPlugin(ProjectData originalProject)
		{
			this.originalProject = originalProject;
		}


		public void Execute(PreCompilerPluginsInput input, PreCompilerPluginsResult result)
		{
			var project = input.Project;
			bool autoSheetNumberingOptionValue = input.ProjectOptions.AutoSheetNumbering;
			ProjectDocumentsOrder projectDocumentsOrder = project.ProjectDocumentsOrder;
			bool allowDeviceSheetEditingOptionValue = input.GlobalSettings.GetAllowDeviceSheetEditing();
			// With the option off, nothing is computed, but the values below are still recorded.
			// Turning the option on later then forces an update through
			// !prevAutoSheetNumberingOptionValue.
			if (autoSheetNumberingOptionValue)
			{
				ProjectStructuresDifferences projectStructuresDiffs = input.ProjectStructuresDiffs;
				if (this.pendingNotification ||
					!this.prevAutoSheetNumberingOptionValue ||
					projectStructuresDiffs.HasFlag(ProjectStructuresDifferences.eDifferentSchematicEntries) ||
					projectStructuresDiffs.HasFlag(ProjectStructuresDifferences.eDifferentSchDataSheets) ||
					projectDocumentsOrder.Id != this.prevProjectDocumentsOrderId ||
					allowDeviceSheetEditingOptionValue != this.prevAllowDeviceSheetEditingOptionValue)
				{
					var projectStructure = input.ProjectStructure;
					// UpdateSheetNumbers reports whether anything changed and returns the ids of
					// the updated schematics. The lambda below captures those ids and this call's
					// project for the later copy.
					if (SheetNumberingUpdater.UpdateSheetNumbers(
						SheetNumberingResolver.CollectSheetNumbers(
							projectDocumentsOrder,
							project.GetSchematicIdToFilePath(),
							projectStructure.SchematicEntries,
							projectStructure.TopSchematicId,
							projectStructure.NoMainPathSchematicsIds,
							project.SheetNumberCanBeUpdated),
						project,
						out var updatedSchematicsIds))
					{
						input.ProjectContainer.RegisterUniqueCompilationNotification(
							() =>
							{
								this.UpdateSheetNumberingInOriginalSchematics(this.originalProject.Schematics, project.Schematics, updatedSchematicsIds);
								this.pendingNotification = false;
							},
							project.Version,
							Melnotro.Sch.Core.Model.CompileNotificationType.ePostCompile,
							Melnotro.Sch.Core.Model.ActionId.eSheetNumberingChanged);
						this.pendingNotification = true;
					}
				}
			}

			this.prevAutoSheetNumberingOptionValue = autoSheetNumberingOptionValue;
			this.prevProjectDocumentsOrderId = projectDocumentsOrder.Id;
			this.prevAllowDeviceSheetEditingOptionValue = allowDeviceSheetEditingOptionValue;
		}

		/// <summary>
		/// For each updated schematic found in both collections, reads SheetNumber and SheetTotal
		/// (names compared case-insensitively) from the copied schematic. It then rebuilds the
		/// original schematic's parameter list in its existing order, putting parameters created
		/// with DataModelUtils.CreateParameter in place of the sheet parameters handled below and
		/// keeping all others, and sets the list on the original.
		/// </summary>
		private void UpdateSheetNumberingInOriginalSchematics(
			ISchematicsCollection originalSchematics,
			ISchematicsCollection copiedSchematics,
			List<Layer2Id> updatedSchematicsIds)
		{
			foreach (Layer2Id schematicId in updatedSchematicsIds)
			{
				// A schematic missing from either collection is skipped.
				if (!copiedSchematics.TryGet(schematicId, out SchematicData copiedSch)
					|| !originalSchematics.TryGet(schematicId, out SchematicData originalSch))
				{
					continue;
				}

				IReadOnlyList<Parameter> copiedSchParameters = copiedSch.Parameters;

				// A missing parameter yields null, and the matching original parameter is then
				// kept as it is.
				string updatedSheetNumber = copiedSchParameters.FirstOrDefault(copiedSchParameter =>
					copiedSchParameter.Name.Equals("SheetNumber", StringComparison.OrdinalIgnoreCase))?.Value;
				string updatedSheetTotal = copiedSchParameters.FirstOrDefault(copiedSchParameter =>
					copiedSchParameter.Name.Equals("SheetTotal", StringComparison.OrdinalIgnoreCase))?.Value;

				var originalSheetParams = new List<Parameter>();
				foreach (Parameter originalSchParam in originalSch.Parameters)
				{
					if (updatedSheetNumber != null && originalSchParam.Name.Equals("SheetNumber", StringComparison.OrdinalIgnoreCase)
						&& updatedSheetNumber.Equals(originalSchParam.SchData.GetText()))
					{
						Parameter parameterWithNewValue = Melnotro.Sch.Core.Utils.DataModelUtils.CreateParameter(originalSchParam.SchData, originalSchParam.Name, updatedSheetNumber, originalSchParam.Description);
						originalSheetParams.Add(parameterWithNewValue);
					}
					else if (updatedSheetTotal != null && originalSchParam.Name.Equals("SheetTotal", StringComparison.OrdinalIgnoreCase)
						&& updatedSheetTotal.Equals(originalSchParam.SchData.GetText()))
					{
						Parameter parameterWithNewValue = Melnotro.Sch.Core.Utils.DataModelUtils.CreateParameter(originalSchParam.SchData, originalSchParam.Name, updatedSheetTotal, originalSchParam.Description);
						originalSheetParams.Add(parameterWithNewValue);
					}
					else
					{
						originalSheetParams.Add(originalSchParam);
					}
				}

				// The whole list is replaced in one call.
				originalSch.SetParameters(originalSheetParams);
			}
		}
	}
}
