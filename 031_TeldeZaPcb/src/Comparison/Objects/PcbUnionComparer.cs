/*
 * Union comparison setup: unions are identified by kind, a handle from PcbHandles and the union
 * name, and their index and name are added to the object base's properties.
 */
using RT_PCB;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Objects
{
    internal class PcbUnionComparer<TObj> : PcbObjectComparer<TObj> where TObj : IPCB_Union
    {
        public PcbUnionComparer(PcbComparer parent, Contracts.IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj) => "Union";

        protected override string GetHandle(TObj obj) => PcbHandles.GetHandle(obj);

        protected override string GetName(TObj obj) => obj.GetState_Name();

        /// <summary>
        /// Index and name are registered with only a getter, so no comparer, converter or metadata
        /// function is supplied for them.
        /// </summary>
        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty("UnionIndex", obj => obj.GetState_UnionIndex());
            RegisterProperty("Name", obj => obj.GetState_Name());
        }
    }
}
