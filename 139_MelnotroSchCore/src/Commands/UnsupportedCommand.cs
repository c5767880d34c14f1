/*
 * Execute always throws an InvalidOperationException naming the command and the object type, so
 * running this command reports an unsupported operation instead of editing the model.
 */
using System;

namespace Melnotro.Sch.Core.Commands;

public class UnsupportedCommand : Editor.Command
{
	private readonly string commandName;
	private readonly Type objectType;

	public UnsupportedCommand(string commandName, Type objectType)
	{
		this.commandName = commandName;
		this.objectType = objectType;
	}

	public override void Execute(Editor.ModelEditHandler editHandler)
	{
		throw new InvalidOperationException($"Unsupported {commandName} command for object: {objectType}");
	}
}
