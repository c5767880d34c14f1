/*
 * Before compilation, registers a post-compile structure-changed notification for the original
 * project when schematic entries differ or when auto sheet numbering settings have changed since
 * the previous call. The option values and document-order id from the previous call are kept in
 * fields and overwritten at the end of every Execute. On the first call they hold their defaults,
 * false and Guid.Empty.
 */
namespace Melnotro.Sch.Compilation.Compiler.Plugins.PreCompile
{
	using System;
	using Base.Utils;
	using Core.Design;
	using Core.Model;
	using SignalCreator.ProjectUtils;


	public class ProjectStructureChangesNotifierPlugin : IPreCompilerPlugin
	{
		private bool prevAutoSheetNumberingOptionValue;
		private Guid prevProjectDocumentsOrderId;
		private bool prevAllowDeviceSheetEditingOptionValue;

		#region Public Methods and Operators

		public string Name => "ProjectStructureChangesNotifier";

		public void Execute(
			PreCompilerPluginsInput input,
			PreCompilerPluginsResult result)
		{
			ProjectData project = input.Project;
			bool autoSheetNumberingOptionValue = input.ProjectOptions.AutoSheetNumbering;
			Guid currentProjectDocumentsOrderId = project.ProjectDocumentsOrder.Id;
			bool allowDeviceSheetEditingOptionValue = input.GlobalSettings.GetAllowDeviceSheetEditing();
			if (input.ProjectStructuresDiffs.HasFlag(ProjectStructuresDifferences.eDifferentSchematicEntries) ||
				HaveAutoSheetNumberingActivityOrContentBeenModified(autoSheetNumberingOptionValue, currentProjectDocumentsOrderId, allowDeviceSheetEditingOptionValue))
			{
				ProjectContainer projectContainer = input.ProjectContainer;
				projectContainer.RegisterUniqueCompilationNotification(
					() => projectContainer.OriginalProject?.DM_ProjectStructureChanged(),
					project.Version,
					CompileNotificationType.ePostCompile,
					ActionId.eStructureChanged);
			}

			// These are stored even when nothing was registered, so each change is compared
			// against the immediately previous call only.
			this.prevAutoSheetNumberingOptionValue = autoSheetNumberingOptionValue;
			this.prevProjectDocumentsOrderId = currentProjectDocumentsOrderId;
			this.prevAllowDeviceSheetEditingOptionValue = allowDeviceSheetEditingOptionValue;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Toggling auto sheet numbering in either direction counts as a change. While it stays on,
		/// a new document-order id or a changed device-sheet-editing setting also counts. Example:
		/// off to off with a new order id returns false, and on to on with a new order id returns
		/// true.
		/// </summary>
		private bool HaveAutoSheetNumberingActivityOrContentBeenModified(
			bool autoSheetNumberingOptionValue,
			Guid projectDocumentsOrderId,
			bool allowDeviceSheetEditingOptionValue)
		{
			var autoSheetNumberingSettingChanged = autoSheetNumberingOptionValue != this.prevAutoSheetNumberingOptionValue;

			bool autoSheetNumberingChanged = autoSheetNumberingSettingChanged;
			if (!autoSheetNumberingChanged && autoSheetNumberingOptionValue)
			{
				autoSheetNumberingChanged =
					projectDocumentsOrderId != this.prevProjectDocumentsOrderId ||
					allowDeviceSheetEditingOptionValue != this.prevAllowDeviceSheetEditingOptionValue;
			}
			return autoSheetNumberingChanged;
		}

		#endregion
	}
}
