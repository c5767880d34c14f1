/*
 * When executed, puts the given schematic object into the editor model through AddOrUpdateObject.
 */
using Melnotro.Sch.Core.Design;

namespace Melnotro.Sch.Core.Commands;

public class UpdateObject : Editor.Command
{
	private readonly SchematicObject schObject;

	public UpdateObject(SchematicObject schObject)
	{
		this.schObject = schObject;
	}

	public override void Execute(Editor.ModelEditHandler editHandler)
	{
		editHandler.AddOrUpdateObject(schObject);
	}
}
