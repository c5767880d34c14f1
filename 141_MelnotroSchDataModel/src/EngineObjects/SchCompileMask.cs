/*
 * A collapsible rectangle typed as a compile mask. All behavior comes from
 * SchCollapsibleRectangle; this class only binds the compile-mask data object, builds instances
 * through Create and reports the object id.
 */
using Melnotro;
using Melnotro.Edp.Classes.Utils;

using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using Basic;

using RT_SafeInterfaceList;

using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchCompileMask : SchCollapsibleRectangle, ISch_CompileMask, ICompileMask
    {
        private SchDataCompileMask DataObject { get; }

        #region Constructors
        protected SchCompileMask(SchDataCompileMask dataObject)
            : base(dataObject)
        {
            // A null argument falls back to the base container's data object.
            DataObject = dataObject ?? ((SchContainer)this).DataObject as SchDataCompileMask;
        }

        /// <summary>
        /// Init runs once the object is constructed.
        /// </summary>
        public static SchCompileMask Create(SchDataCompileMask dataObject)
        {
            SchCompileMask objSchCompileMask = new(dataObject);
            objSchCompileMask.Init();
            return objSchCompileMask;
        }

        protected override SchBasicContainer CreateInstance(object dataObject) =>
            Create(dataObject as SchDataCompileMask);

        #endregion

        public override TObjectId GetState_ObjectId() => TObjectId.eCompileMask;
    }
}
