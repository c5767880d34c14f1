/*
 * A junction subtype whose Clone copies through the private copy constructor under a new owner, so
 * the copy stays an AutoJunction.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;

#nullable enable

namespace Melnotro.Sch.Core.Design;

public sealed class AutoJunction : Junction
{
	public AutoJunction(Layer2Id id, Point location, CoreObject owner)
		: base(id, location, owner)
	{ }

	AutoJunction(AutoJunction autoJunction, CoreObject owner)
		: base(autoJunction, owner)
	{ }

	public override Junction Clone(CoreObject owner) => new AutoJunction(this, owner);
}
