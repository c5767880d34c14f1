/*
 * Serves as an empty base that groups wiring DTOs apart from other schematic objects.
 */
namespace ExportProject.Sch.Dto.WiringObjects
{
    public abstract class WiringObject : SchematicObject
    {
    }
}
