/*
 * Groups a connective's net and sheet index values and its parameter changes in a struct, with a
 * class wrapper that holds one such value.
 */
using Rt_Schematic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal struct ConnectiveExtraFields
    {
        public ParameterChanges ParameterChanges
        {
            get; set;
        }
        public int NetIndex_Flat
        {
            get; set;
        }
        public int NetIndex_Sheet
        {
            get; set;
        }
        public int NetIndex_SubNet
        {
            get; set;
        }
        public int SheetIndex_Logical
        {
            get; set;
        }
        public int SheetIndex_Physical
        {
            get; set;
        }

        /// <summary>
        /// Copies the five index values; ParameterChanges keeps its current value.
        /// </summary>
        public void Assign(ConnectiveExtraFields source)
        {
            NetIndex_Flat = source.NetIndex_Flat;
            NetIndex_Sheet = source.NetIndex_Sheet;
            NetIndex_SubNet = source.NetIndex_SubNet;
            SheetIndex_Logical = source.SheetIndex_Logical;
            SheetIndex_Physical = source.SheetIndex_Physical;
        }
    }

    internal class ExtraFields
    {
        /// <summary>
        /// A public field rather than a property, so callers can change Value's members in place
        /// instead of on a returned copy.
        /// </summary>
        public ConnectiveExtraFields Value;
    }
}
