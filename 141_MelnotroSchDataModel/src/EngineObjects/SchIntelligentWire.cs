using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.Objects;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// A wire placed by the intelligent wirer (extended object id xIntelligentWire): it keeps the
    /// wire's data object and behaviour.
    /// </summary>
    public class SchIntelligentWire : SchWire
    {
        public static new SchIntelligentWire Create(SchDataWire dataObject)
        {
            var wire = new SchIntelligentWire(dataObject);
            wire.Init();
            return wire;
        }

        protected SchIntelligentWire(SchDataWire dataObject) : base(dataObject)
        {
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataWire);
        }
    }
}
