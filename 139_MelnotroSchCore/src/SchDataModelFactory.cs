using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using RT_SchDataModel;

namespace Melnotro.Sch.Core
{
    public class SchDataModelFactory : ISchDataModelFactory
    {
        /// <summary>
        /// The static constructor runs ModelContext.Init and then CoreContext.Init once, before the
        /// first use of this factory type.
        /// </summary>
        static SchDataModelFactory()
        {
            ModelContext.Init();
            CoreContext.Init();
        }

        public ISchDataModel CreateDataModel()
        {
            // Every call returns the same process-wide data model instead of a new one.
            return SchDataModel2.Instance;
        }

        public IObjectsFactory CreateObjectFactory()
        {
            return Melnotro.Sch.DataModel.EngineObjects.BaseObjects.ObjectsFactory.Instance;
        }

        public object CreateSchematicUtils()
        {
            return SchCoreUtils.Instance;
        }
    }
}
