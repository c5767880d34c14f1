using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// A line of connected segments with optional shapes (arrows, tails) at its two ends.
    /// </summary>
    public class SchPolyline : SchBasicPolyline, SCHInterfaces.IPolyline, ISch_Polyline
    {
        protected SchPolyline(SchDataPolyline dataObject) : base(dataObject)
        {
        }

        public static SchPolyline Create(SchDataPolyline dataObject)
        {
            var instance = new SchPolyline(dataObject);
            // Init runs after construction so the overridden Init sees a fully built object.
            instance.Init();
            return instance;
        }

        protected override SchBasicContainer CreateInstance(object dataObject) => Create(dataObject as SchDataPolyline);

        public override TObjectId GetState_ObjectId() => TObjectId.ePolyline;

        /// <summary>
        /// The coordinates of the first two stored vertices, written straight to the vertex
        /// store; SynchronizeLocationCountFromInner then brings the vertex count in step.
        /// </summary>
        public int X1 { get => VertexArray.GetLocation(1).X; set => SetStoredVertex(1, value, null); }
        public int Y1 { get => VertexArray.GetLocation(1).Y; set => SetStoredVertex(1, null, value); }
        public int X2 { get => VertexArray.GetLocation(2).X; set => SetStoredVertex(2, value, null); }
        public int Y2 { get => VertexArray.GetLocation(2).Y; set => SetStoredVertex(2, null, value); }

        private void SetStoredVertex(int index, int? x, int? y)
        {
            var location = VertexArray.GetLocation(index);
            VertexArray.SetLocation(index, new rt_basic.TLocation { X = x ?? location.X, Y = y ?? location.Y });
        }

        private SchDataPolyline PolylineData => GetDataObject() as SchDataPolyline;

        public TLineShape GetState_StartLineShape() => PolylineData.GetStartLineShape();

        public void SetState_StartLineShape(TLineShape value) => PolylineData.SetStartLineShape(value);

        public TLineShape GetState_EndLineShape() => PolylineData.GetEndLineShape();

        public void SetState_EndLineShape(TLineShape value) => PolylineData.SetEndLineShape(value);

        public TSize GetState_LineShapeSize() => PolylineData.GetLineShapeSize();

        public void SetState_LineShapeSize(TSize value) => PolylineData.SetLineShapeSize(value);
    }
}
