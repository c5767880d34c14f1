/*
 * Editor for schematic blocks, adding nothing to the base graphical-object editor.
 */
namespace Melnotro.Sch.Commands.Editors
{
    public class EditorSchematicBlock : EditorGraphicalObject
    {
    }
}
