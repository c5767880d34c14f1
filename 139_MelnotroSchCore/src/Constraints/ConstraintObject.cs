/*
 * Holds constraints keyed by id and an ordered list of constraint-set ids for derived constraint
 * objects, and moves both to and from DTOs. Import fills them from the DTO's regular and extended
 * lists. Export splits the constraints back by kind. The copy constructor gives the copy its own
 * dictionary and list.
 */
namespace Melnotro.Sch.Core.Constraints;

using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Constraints.Interfaces;

public abstract class ConstraintObject : IConstraintObject
{
	/// <summary>
	/// Keyed by each constraint's ObjectId. Import and AddConstraint both add under that id, and
	/// Dictionary.Add throws on a repeat.
	/// </summary>
	private readonly Dictionary<Guid, Constraint> constraints;

	private readonly List<Guid> constraintSets;

	public Guid ObjectId { get; set; }

	public IEnumerable<IConstraint> Constraints => this.constraints.Values;

	public IReadOnlyList<Guid> ConstraintSets => this.constraintSets;

	protected ConstraintObject()
	{
		this.ObjectId = Guid.Empty;
		this.constraints = [];
		this.constraintSets = [];
	}

	protected ConstraintObject(ConstraintObject constraintObject)
	{
		this.ObjectId = constraintObject.ObjectId;
		// Each constraint is cloned and re-keyed by its own ObjectId, so ToDictionary throws if
		// two clones share an id.
		this.constraints = constraintObject.constraints.Values
			.Select(constraint => constraint.Clone<Constraint>())
			.ToDictionary(constraint => constraint.ObjectId);
		this.constraintSets = [.. constraintObject.constraintSets];
	}

	/// <summary>
	/// Kinds below the length of cOldRuleSection count as regular and export to Constraints; every
	/// other kind exports to ConstraintsEx.
	/// </summary>
	private static bool IsRegularConstraint(Constraint constraint) => constraint.Kind < xPCBTypes.Consts.cOldRuleSection.Length;

	private static bool IsExtendedConstraint(Constraint constraint) => !IsRegularConstraint(constraint);

	/// <summary>
	/// Adds to the existing contents rather than replacing them. An id already present, from either
	/// DTO list, makes Dictionary.Add throw. Set ids are appended without a duplicate check.
	/// </summary>
	protected void ImportFromDto<T>(Dto.ConstraintObject<T> instance) where T : Dto.Constraint
	{
		this.ObjectId = Guid.Parse(instance.Id);
		instance.Constraints.Select(this.CreateConstraintFromDto).ForEach(constraint => this.constraints.Add(constraint.ObjectId, constraint));
		instance.ConstraintsEx.Select(this.CreateConstraintFromDto).ForEach(constraint => this.constraints.Add(constraint.ObjectId, constraint));
		instance.ConstraintSets.ForEach(item => this.constraintSets.Add(item));
	}

	protected void ExportToDto<T>(Dto.ConstraintObject<T> instance) where T : Dto.Constraint
	{
		instance.Id = this.ObjectId.ToString();
		instance.Constraints = this.constraints.Values.Where(IsRegularConstraint)
			.Select(constraint => constraint.CreateDtoInstance<T>())
			.ToList();
		instance.ConstraintsEx = this.constraints.Values.Where(IsExtendedConstraint)
			.Select(constraint => constraint.CreateDtoInstance<T>())
			.ToList();
		instance.ConstraintSets = [.. this.constraintSets];
	}

	protected virtual Constraint CreateConstraintFromDto(Dto.Constraint instance) => Constraint.CreateFromDto(instance);

	public Constraint? GetConstraint(Guid constraintId)
	{
		this.constraints.TryGetValue(constraintId, out Constraint? result);
		return result;
	}

	/// <summary>
	/// Reuses the constraint under constraintId, or inserts a new one with that id, then overwrites
	/// every field. The attributes are copied into a new list, so later changes to the caller's
	/// list do not reach the constraint.
	/// </summary>
	public IConstraint? AddOrUpdateConstraint(Guid constraintId, int kind, string name, string description, string scope1Expression, string scope2Expression, string comment, IReadOnlyList<string> attributes)
	{
		if (!this.constraints.TryGetValue(constraintId, out Constraint? constraint))
		{
			this.constraints.Add(constraintId, constraint = new Constraint { ObjectId = constraintId });
		}

		constraint.Kind = kind;
		constraint.Name = name;
		constraint.Comment = comment;
		constraint.Description = description;
		constraint.Scope1Expression = scope1Expression;
		constraint.Scope2Expression = scope2Expression;
		constraint.Attributes = [.. attributes];

		return constraint;
	}

	public void AddConstraint(Constraint constraint) => this.constraints.Add(constraint.ObjectId, constraint);

	public bool RemoveConstraint(Guid constraintId) => this.constraints.Remove(constraintId);

	/// <summary>
	/// Keeps ids unique: returns false and leaves the list unchanged when the id is already
	/// present.
	/// </summary>
	public bool AddConstraintSet(Guid constraintSetId)
	{
		if (this.constraintSets.Contains(constraintSetId))
		{
			return false;
		}

		this.constraintSets.Add(constraintSetId);
		return true;
	}

	public bool RemoveConstraintSet(Guid constraintSetId)
	{
		if (!this.constraintSets.Contains(constraintSetId))
		{
			return false;
		}

		this.constraintSets.Remove(constraintSetId);
		return true;
	}

	public bool ClearConstraintSets()
	{
		this.constraintSets.Clear();
		return true;
	}
}
