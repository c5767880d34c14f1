using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

using Rt_Schematic;

namespace Melnotro.Har.Base.Design
{
	/// <summary>
	/// Base class for all objects that can be drawn on the canvas, rather than just within
	/// the list/tree view structure. <see cref="DataObject"/> is the originating object in
	/// <see cref="ISchDataModel"/>, which has additional information
	/// (such as where to draw when trying to draw a waypoint that owns it)
	/// which defines how it should be drawn (basic objects) as well as its place within
	/// the hierarchy structure (for both basic and aggregate objects).
	/// <br/>
	/// When a core object (the model part) canvas object (this) is created, it creates its
	/// accessor/cover class (here this class) as well, where all operations are performed.
	/// Once the core object is added to a parent (i.e. on another core object, or in the case
	/// of <see cref="HarnessDocument"/> on itself), <see cref="OwnerObject"/> is assigned accordingly
	/// and the cover objects are explicitly invoked/added to a container
	/// in order to track the element hierarchy strictly.
	/// </summary>
	public abstract class CoreCanvasObject : CoreObject,
		ILayer2CoreCanvasObject,
		IHasSchDataBase<ISchDataGraphicalObject>
	{
		/// <summary>
		/// Source object for position and object id, captured once at construction and never
		/// replaced.
		/// </summary>
		public ISchDataGraphicalObject DataObject { get; }

		/// <summary>
		/// Position within the canvas. Not all objects have a location,
		/// which is why this is only defined here and not in the <see cref="ILayer2CoreObject"/> interface.
		/// </summary>
		public virtual Point Location { get; set; }
		
		/// <inheritdoc cref="RT_SchDataModel.ISchDataObject.GetObjectID"/>
		public TObjectId ObjectId { get; }

		/// <summary>
		/// Z-location within the total set of documents of the currently open harness client,
		/// where objects on documents "higher" up (the top-most visible document has a value of 0) will have lesser values.
		/// </summary>
		public abstract bool TryGetIndexInDocument(out double indexInDocument);

		/// <summary>
		/// The location is read from the data object through a virtual call, so an override runs
		/// before the derived constructor body; it must not depend on derived fields. A null
		/// dataObject throws here.
		/// </summary>
		protected CoreCanvasObject(Layer2Id id, ISchDataGraphicalObject dataObject) : base(id)
		{
			DataObject = dataObject;
			Location = GetLocationToUse(dataObject);
			ObjectId = dataObject.GetObjectID();
		}

		/// <summary>
		/// Copy constructor: it shares the same data object reference and takes the current
		/// Location, which may differ from the data object's if it was changed since.
		/// </summary>
		protected CoreCanvasObject(CoreCanvasObject coreCanvasObject) : base(coreCanvasObject)
		{
			DataObject = coreCanvasObject.DataObject;
			Location = coreCanvasObject.Location;
			ObjectId = coreCanvasObject.ObjectId;
		}

		public bool HasDataObject() => DataObject != null;

		/// <summary>
		/// Override this to place an object somewhere other than the data object's stored location.
		/// </summary>
		protected virtual Point GetLocationToUse(ISchDataGraphicalObject dataObject) => dataObject.GetLocation().ToPoint();
	}
}
