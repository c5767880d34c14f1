using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

using Rt_Schematic;

namespace Melnotro.Har.Base.Design
{
	/// <summary>
	/// Base class for all objects that lack a graphical component to them. Almost all objects
	/// extend this base class except for those which can be placed/manipulated on the canvas.
	/// </summary>
	public abstract class CoreNonCanvasObject : CoreObject,
		IHasSchDataBase<ISchDataContainer>
	{
		public abstract void Accept(IObjectVisitor visitor);

		public ISchDataContainer DataObject { get; }
		public TObjectId ObjectId { get; }

		/// <summary>
		/// Accepts connectivity storage but exposes it only as a container.
		/// </summary>
		protected CoreNonCanvasObject(Layer2Id id, ISchDataConnectivityStorage dataObject) : base(id)
		{
			DataObject = dataObject;
			ObjectId = dataObject.GetObjectID();
		}
		
		protected CoreNonCanvasObject(CoreNonCanvasObject coreNonCanvasObject) : base(coreNonCanvasObject)
		{
			DataObject = coreNonCanvasObject.DataObject;
			ObjectId = coreNonCanvasObject.ObjectId;
		}

		/// <summary>
		/// The owner document is found only when the direct owner is the document itself; there is
		/// no walk up the tree as in the base class.
		/// </summary>
		protected override HarnessDocument GetOwnerDocument() => OwnerObject as HarnessDocument;
	}
}
