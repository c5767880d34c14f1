using System.Collections.Generic;

using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.Base.Design
{
	/// <summary>
	/// Base class for all model part coverage classes/object accessors. Facilitates methods
	/// shared by all Core objects. Descendant classes for this one should implement
	/// a debugger display custom string.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("{" + nameof(DebuggerDisplay) + ", nq}")]
	public abstract class CoreObject : IdentifiableObject,
		IHarnessObject,
		ILayer2CoreObject
	{
		/// <summary>
		/// Text shown by the debugger attribute on this class; every subclass supplies it.
		/// </summary>
		protected abstract string DebuggerDisplay { get; }
		
		/// <summary>
		/// Reference to the object who is currently an "owner" of this object.
		/// The owner is mostly important for GUI purposes within the out-of-process
		/// presentation layer.
		/// </summary>
		public CoreObject OwnerObject { get; set; }

		protected CoreObject(Layer2Id id) : base(id) { }

		protected CoreObject(CoreObject coreObject) : base(coreObject) { }

		/// <summary>
		/// Returns a reference to the document who owns this object tree,
		/// if it can be discerned or <see cref="Layer2Id.Empty"/>.
		/// </summary>
		public Layer2Id GetOwnerDocumentId() => GetOwnerDocument()?.Id ?? Layer2Id.Empty;

		/// <summary>
		/// Returns the file path if the owner document and the owner document exists,
		/// otherwise <see cref="string.Empty"/>.
		/// </summary>
		public string GetOwnerDocumentFilePath() => GetOwnerDocument()?.FilePath ?? string.Empty;

		/// <summary>
		/// Traverses throughout the object tree within all child and ancestral <see cref="CoreObject"/>s
		/// to eventually find the <see cref="HarnessDocument"/> who owns them.
		/// Non-abstract, but usually overridden in child classes to return appropriate information.
		/// </summary>
		protected virtual HarnessDocument GetOwnerDocument() =>
			OwnerObject as HarnessDocument ?? OwnerObject?.GetOwnerDocument();

		/// <summary>
		/// Always false for core objects.
		/// </summary>
		public bool IsPartOfReuseBlock() => false;
		
		/// <summary>
		/// A shared empty list, so one instance serves all objects that have no connected ids.
		/// </summary>
		protected static IReadOnlyList<Layer2Id> EmptyConnectedObjectsIds { get; } = new List<Layer2Id>();
	}
}
