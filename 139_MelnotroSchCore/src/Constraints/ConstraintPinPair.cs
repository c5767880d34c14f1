/*
 * Adds a name, a source flag and a list of primitive unique ids to the shared constraint object,
 * and round-trips them through Dto.ConstraintPinPair. CreateFromDto builds an empty instance and
 * runs the base import before copying its own fields, and export follows the same order. Clone
 * goes through the private copy constructor, which gives the copy its own primitive id list.
 */
namespace Melnotro.Sch.Core.Constraints;

using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;

public class ConstraintPinPair : ConstraintObject, IConstraintPinPair
{
	private readonly List<string> primitivesUniqueIds;

	public string Name { get; set; }

	public bool IsSource { get; set; }

	public IReadOnlyList<string> PrimitivesUniqueIds => this.primitivesUniqueIds;

	public ConstraintPinPair()
	{
		this.Name = string.Empty;
		this.primitivesUniqueIds = [];
	}

	private ConstraintPinPair(ConstraintPinPair constraintPinPair)
		: base(constraintPinPair)
	{
		this.Name = constraintPinPair.Name;
		this.IsSource = constraintPinPair.IsSource;
		this.primitivesUniqueIds = [.. constraintPinPair.primitivesUniqueIds];
	}

	public static ConstraintPinPair CreateFromDto(Dto.ConstraintPinPair instance)
	{
		var constraintPinPair = new ConstraintPinPair();
		constraintPinPair.ImportFromDto(instance);
		return constraintPinPair;
	}

	protected void ImportFromDto(Dto.ConstraintPinPair instance)
	{
		this.ImportFromDto<Dto.Constraint>(instance);
		this.Name = instance.Name;
		this.IsSource = instance.IsSource;
		instance.Primitives.ForEach(item => this.primitivesUniqueIds.Add(item));
	}

	public ConstraintPinPair Clone() => new(this);

	public Dto.ConstraintPinPair CreateDtoInstance()
	{
		var result = new Dto.ConstraintPinPair();
		this.ExportToDto(result);
		return result;
	}

	protected void ExportToDto(Dto.ConstraintPinPair instance)
	{
		this.ExportToDto<Dto.Constraint>(instance);
		instance.Name = this.Name;
		instance.IsSource = this.IsSource;
		instance.Primitives = [.. this.primitivesUniqueIds];
	}

	/// <summary>
	/// Appends in the given order without removing duplicates, so an id already present is stored
	/// twice.
	/// </summary>
	public void AddPrimitivesUniqueIds(IEnumerable<string> primitivesUniqueIdsToAdd) => this.primitivesUniqueIds.AddRange(primitivesUniqueIdsToAdd);
}
