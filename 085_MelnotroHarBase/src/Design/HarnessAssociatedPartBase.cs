using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.Base.Design
{
	/// <summary>
	/// Links an owner to a harness component part and the designator used to build its component on
	/// demand.
	/// </summary>
	public abstract class HarnessAssociatedPartBase : IdentifiableObject, IHarnessAssociatedPart
	{
		private IHarnessComponent harnessComponent;
		
		public IHarnessAssociatedPartsOwner OwnerObject { get; }
		public ISchDataHarnessComponent Part { get; }
		
		/// <summary>
		/// One of the possible designators for <see cref="Part"/>.
		/// There may be multiple options.
		/// </summary>
		public string DesignatorText { get; }
		
		public bool HasPart => Part != null;
		
		protected HarnessAssociatedPartBase(
			Layer2Id id,
			IHarnessAssociatedPartsOwner ownerObject,
			ISchDataHarnessComponent part,
			string designator) : base(id)
		{
			OwnerObject = ownerObject;
			Part = part;
			DesignatorText = designator;
		}

		protected HarnessAssociatedPartBase(HarnessAssociatedPartBase associatedPart) : base(associatedPart)
		{
			OwnerObject = associatedPart.OwnerObject;
			Part = associatedPart.Part;
			DesignatorText = associatedPart.DesignatorText;
		}

		/// <summary>
		/// Creates an instance of <see cref="IHarnessComponent"/> if it has not been created before.
		/// Lazy accessor constructed component reference, because most times
		/// it will not be used. Creating the component warrants checking
		/// the feature access as well.
		/// </summary>
		public IHarnessComponent GetComponent()
			=> Part != null
				? harnessComponent ??= OwnerObject.CreateComponent(Part, DesignatorText)
				: null;

		/// <summary>
		/// Always false for associated parts.
		/// </summary>
		public bool IsPartOfReuseBlock() => false;
	}
}
