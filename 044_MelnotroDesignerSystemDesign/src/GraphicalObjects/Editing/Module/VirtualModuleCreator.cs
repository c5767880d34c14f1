/*
 * Adds a newly placed virtual module to its page and to the logical document.
 */
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Layout;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using System.ComponentModel.Composition;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Module;

[Export(typeof(IDrawingItemEditor))]
public class VirtualModuleCreator :
	ModuleBaseCreator<VirtualModuleDocumentItem, LogicalObjects.Implementation.VirtualModule>
{
	/// <summary>
	/// Gives the placed item a new VirtualModule with a fresh object id. It then runs two commands
	/// in the caller's context: one adds the item to the page, the other adds the logical object to
	/// the "VirtualModules" collection. The logical object is attached first, so the item added to
	/// the page already refers to it.
	/// </summary>
	protected override void AddItemsInternal(DrawingDocumentPage page, LogicalObjects.Implementation.LogicalDocument logicalDocument, ICommandContext commandContext)
	{
		var logicalObject = new LogicalObjects.Implementation.VirtualModule(logicalDocument.GenObjectId());
		Model.LogicalObject = logicalObject;

		commandContext.Execute(new AddOrRemoveDocumentItemCommand(page, Model, AddOrRemoveOperation.Add));
		commandContext.Execute(new AddOrRemoveLogicalObjectCommand<LogicalObjects.Implementation.VirtualModule>(logicalDocument, logicalObject, AddOrRemoveOperation.Add, "VirtualModules"));
	}
}
