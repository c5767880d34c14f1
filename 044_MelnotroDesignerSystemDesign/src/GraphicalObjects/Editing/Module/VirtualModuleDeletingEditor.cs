/*
 * Deletes virtual module items by queueing a block-object removal typed to VirtualModule.
 */
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using System.ComponentModel.Composition;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Module;

[Export(typeof(IDrawingItemEditor))]
public sealed class VirtualModuleDeletingEditor
	: DrawingItemDeletionEditor<VirtualModuleDocumentItem>
{
	/// <summary>
	/// Ties this deletion editor to the VirtualModule item type.
	/// </summary>
	public VirtualModuleDeletingEditor()
		: base(DrawingDocumentItemType.VirtualModule)
	{
	}

	/// <summary>
	/// The cancel flag is ignored; the removal is added to the builder on every call.
	/// </summary>
	protected override void CreateCommands(CommandBuilder commandBuilder, bool cancel)
	{
		commandBuilder.RemoveBlockObject<LogicalObjects.Implementation.VirtualModule>(EditingItem);
	}
}
