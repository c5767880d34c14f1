using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// A Bezier curve through its control vertices.
    /// </summary>
    public class SchBezier : SchBasicPolyline, SCHInterfaces.IBezier, ISch_Bezier
    {
        protected SchBezier(SchDataBezier dataObject) : base(dataObject)
        {
        }

        public static SchBezier Create(SchDataBezier dataObject)
        {
            var instance = new SchBezier(dataObject);
            // Init runs after construction so the overridden Init sees a fully built object.
            instance.Init();
            return instance;
        }

        protected override SchBasicContainer CreateInstance(object dataObject) => Create(dataObject as SchDataBezier);

        public override TObjectId GetState_ObjectId() => TObjectId.eBezier;
    }
}
