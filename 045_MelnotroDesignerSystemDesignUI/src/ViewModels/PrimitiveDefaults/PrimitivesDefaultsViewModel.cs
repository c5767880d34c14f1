/*
 * Builds the document defaults editor from a DocumentDefault model. Initialize creates, for each
 * of six primitive kinds, a list of property view models bound to parts of the model by selector
 * lambdas, wraps each list in a PrimitiveDefaultsViewModel and replaces Items with these six. The
 * first kind, Module, starts selected. IsModified and the three IEditableObject methods pass down
 * to these children, which pass down again to the single properties, so one BeginEdit, EndEdit or
 * CancelEdit call covers the whole dialog.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using Melnotro.Designer.SystemDesign.UI.ViewModels.PrimitiveDefaults.GenericProperties;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels.PrimitiveDefaults
{
	public class PrimitivesDefaultsViewModel : BaseItemsViewModel<PrimitiveDefaultsViewModel>, IEditableObject
	{
		public override bool IsModified => Items.Any(viewModel => viewModel.IsModified);

		public override void Initialize(object model)
		{
			// The cast throws InvalidCastException when model is not a DocumentDefault; a null
			// model passes the cast and fails at the first member access below.
			var dataModel = (DocumentDefault)model;

			// Module gets four properties: designator pattern and font, then border line style and
			// solid fill. The line style and fill selectors read the captured dataModel instead of
			// their parameter m; both refer to the same object here because dataModel is also
			// passed as the model argument.
			var modulePropertiesViewModels = new ViewModelBase[]
			{
				new TextPropertyViewModel(
					PrimitiveDefaultsResources.Properties.Pattern,
					PrimitiveDefaultsResources.Groups.Designator,
					dataModel,
					m => m.Module.Designator.Pattern),
				new FontPropertyViewModel(
					PrimitiveDefaultsResources.Properties.Font,
					PrimitiveDefaultsResources.Groups.Designator,
					dataModel,
					m => m.Module.Designator.FontStyle),
				new LineStylePropertyViewModel(
					PrimitiveDefaultsResources.Properties.Border,
					PrimitiveDefaultsResources.Groups.Visualization,
					dataModel.Module.BorderLineDashPatterns,
					dataModel.Module.BorderLineThicknesses,
					dataModel,
					m => dataModel.Module.BorderStyle),
				new SolidFillStylePropertyViewModel(
					PrimitiveDefaultsResources.Properties.Fill,
					PrimitiveDefaultsResources.Groups.Visualization,
					dataModel,
					m => dataModel.Module.FillStyle),
			};

			// Module entry mirrors Module, but uses the entry's LineStyle with its own dash
			// pattern and thickness lists.
			var moduleEntryPropertiesViewModels = new ViewModelBase[]
			{
				new TextPropertyViewModel(
					PrimitiveDefaultsResources.Properties.Pattern,
					PrimitiveDefaultsResources.Groups.Designator,
					dataModel,
					m => m.ModuleEntry.Designator.Pattern),
				new FontPropertyViewModel(
					PrimitiveDefaultsResources.Properties.Font,
					PrimitiveDefaultsResources.Groups.Designator,
					dataModel,
					m => m.ModuleEntry.Designator.FontStyle),
				new LineStylePropertyViewModel(
					PrimitiveDefaultsResources.Properties.LineStyle,
					PrimitiveDefaultsResources.Groups.Visualization,
					dataModel.ModuleEntry.LineDashPatterns,
					dataModel.ModuleEntry.LineThicknesses,
					dataModel,
					m => dataModel.ModuleEntry.LineStyle),
				new SolidFillStylePropertyViewModel(
					PrimitiveDefaultsResources.Properties.Fill,
					PrimitiveDefaultsResources.Groups.Visualization,
					dataModel,
					m => dataModel.ModuleEntry.FillStyle)
			};

			// Direct, wire and harness connections get three properties each and no Fill property.
			var directPropertiesViewModels = new ViewModelBase[]
			{
				new TextPropertyViewModel(
					PrimitiveDefaultsResources.Properties.Pattern,
					PrimitiveDefaultsResources.Groups.Designator,
					dataModel,
					m => m.DirectConnection.Designator.Pattern),
				new FontPropertyViewModel(
					PrimitiveDefaultsResources.Properties.Font,
					PrimitiveDefaultsResources.Groups.Designator,
					dataModel,
					m => m.DirectConnection.Designator.FontStyle),
				new LineStylePropertyViewModel(
					PrimitiveDefaultsResources.Properties.LineStyle,
					PrimitiveDefaultsResources.Groups.Visualization,
					dataModel.DirectConnection.LineDashPatterns,
					dataModel.DirectConnection.LineThicknesses,
					dataModel,
					m => dataModel.DirectConnection.LineStyle)
			};

			var wirePropertiesViewModels = new ViewModelBase[]
			{
				new TextPropertyViewModel(
					PrimitiveDefaultsResources.Properties.Pattern,
					PrimitiveDefaultsResources.Groups.Designator,
					dataModel,
					m => m.WireConnection.Designator.Pattern),
				new FontPropertyViewModel(
					PrimitiveDefaultsResources.Properties.Font,
					PrimitiveDefaultsResources.Groups.Designator,
					dataModel,
					m => m.WireConnection.Designator.FontStyle),
				new LineStylePropertyViewModel(
					PrimitiveDefaultsResources.Properties.LineStyle,
					PrimitiveDefaultsResources.Groups.Visualization,
					dataModel.WireConnection.LineDashPatterns,
					dataModel.WireConnection.LineThicknesses,
					dataModel,
					m => dataModel.WireConnection.LineStyle)
			};

			var harnessPropertiesViewModels = new ViewModelBase[]
			{
				new TextPropertyViewModel(
					PrimitiveDefaultsResources.Properties.Pattern,
					PrimitiveDefaultsResources.Groups.Designator,
					dataModel,
					m => m.HarnessConnection.Designator.Pattern),
				new FontPropertyViewModel(
					PrimitiveDefaultsResources.Properties.Font,
					PrimitiveDefaultsResources.Groups.Designator,
					dataModel,
					m => m.HarnessConnection.Designator.FontStyle),
				new LineStylePropertyViewModel(
					PrimitiveDefaultsResources.Properties.LineStyle,
					PrimitiveDefaultsResources.Groups.Visualization,
					dataModel.HarnessConnection.LineDashPatterns,
					dataModel.HarnessConnection.LineThicknesses,
					dataModel,
					m => dataModel.HarnessConnection.LineStyle)
			};

			// The page captioned Custom Part Entry edits the VirtualModuleEntry defaults, with the
			// same four properties as Module Entry.
			var customPropertiesViewModels = new ViewModelBase[]
			{
				new TextPropertyViewModel(
					PrimitiveDefaultsResources.Properties.Pattern,
					PrimitiveDefaultsResources.Groups.Designator,
					dataModel,
					m => m.VirtualModuleEntry.Designator.Pattern),
				new FontPropertyViewModel(
					PrimitiveDefaultsResources.Properties.Font,
					PrimitiveDefaultsResources.Groups.Designator,
					dataModel,
					m => m.VirtualModuleEntry.Designator.FontStyle),
				new LineStylePropertyViewModel(
					PrimitiveDefaultsResources.Properties.LineStyle,
					PrimitiveDefaultsResources.Groups.Visualization,
					dataModel.VirtualModuleEntry.LineDashPatterns,
					dataModel.VirtualModuleEntry.LineThicknesses,
					dataModel,
					m => dataModel.VirtualModuleEntry.LineStyle),
				new SolidFillStylePropertyViewModel(
					PrimitiveDefaultsResources.Properties.Fill,
					PrimitiveDefaultsResources.Groups.Visualization,
					dataModel,
					m => dataModel.VirtualModuleEntry.FillStyle)
			};

			// Each caption is paired with an icon path relative to the application folder; some
			// kinds share the same icon.
			var propertiesViewModels = new[]
			{
				new PrimitiveDefaultsViewModel("Module", "./System/Buttons/Detailed-View_x2.png", modulePropertiesViewModels)
				{
					// Only this first page starts selected, so Module is the selected entry when
					// the list is built.
					IsSelected = true
				},
				new PrimitiveDefaultsViewModel("Module Entry", "./System/Buttons/Fill_x2.png", moduleEntryPropertiesViewModels),
				new PrimitiveDefaultsViewModel("Direct Connection", "./System/Buttons/Linear-Dimension_x2.png", directPropertiesViewModels),
				new PrimitiveDefaultsViewModel("Wire Connection", "./System/Buttons/Fill_x2.png", wirePropertiesViewModels),
				new PrimitiveDefaultsViewModel("Нarness Connection", "./System/Buttons/HarnessConnector_x2.png", harnessPropertiesViewModels),
				new PrimitiveDefaultsViewModel("Custom Part Entry", "./System/Buttons/HarnessConnector_x2.png", customPropertiesViewModels)
			};

			// Clearing first makes Initialize repeatable: a second call replaces the six pages
			// instead of appending, and the new children are bound to the new model.
			Items.Clear();
			Items.AddRange(propertiesViewModels);
			ItemsView.Refresh();
		}

		public void BeginEdit()
		{
			// The cast holds because every item is a PrimitiveDefaultsViewModel, which implements
			// IEditableObject.
			foreach (var item in Items)
			{
				((IEditableObject)item).BeginEdit();
			}
		}

		public void EndEdit()
		{
			foreach (var item in Items)
			{
				((IEditableObject)item).EndEdit();
			}
		}

		/// <summary>
		/// Cancelling reaches every property of every kind, whether or not it reports IsModified.
		/// </summary>
		public void CancelEdit()
		{
			foreach (var item in Items)
			{
				((IEditableObject)item).CancelEdit();
			}
		}
	}
}
