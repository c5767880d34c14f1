/*
 * Binds the control-point resize editor to plain modules and exports it as a drawing item editor;
 * all behaviour is inherited.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using System.ComponentModel.Composition;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Module;

[Export(typeof(IDrawingItemEditor))]
internal class ModuleEditor :
	ModuleBaseEditor<ModuleDocumentItem, LogicalObjects.Implementation.Module>
{
}
