using System.Linq;
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// A blanket: a collapsible polygon laid over objects of the sheet to give them common directives.
    /// </summary>
    public class SchBlanket : SchCollapsiblePolygon, ISch_Blanket, ISchBlanket
    {
        protected SchBlanket(SchDataBlanket dataObject) : base(dataObject)
        {
        }

        public static SchBlanket Create(SchDataBlanket dataObject)
        {
            var instance = new SchBlanket(dataObject);
            // Init runs after construction so the overridden Init sees a fully built object.
            instance.Init();
            return instance;
        }

        protected override SchBasicContainer CreateInstance(object dataObject) => Create(dataObject as SchDataBlanket);

        public override TObjectId GetState_ObjectId() => TObjectId.eBlanket;

        /// <summary>
        /// Whether the object stands inside the blanket's outline.
        /// </summary>
        public bool IsObjectInBlanket(IGraphicalObject graphicalObject)
            => graphicalObject != null && Utils.GeometryUtils.LocationInsidePolygon(graphicalObject.GetState_Location(),
                   Enumerable.Range(1, GetState_VerticesCount()).Select(GetState_Vertex).ToList());
    }
}
