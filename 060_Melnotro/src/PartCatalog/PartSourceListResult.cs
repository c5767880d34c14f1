using System.Runtime.InteropServices;
using EDP;

namespace PartCatalog
{
    /// <summary>
    /// A part catalog result holding the part sources (PartSourceData).
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartSourceListResult : PartCatalog2Result
    {
        private readonly InterfaceList list = new InterfaceList();

        public InterfaceList GetPartSourceList()
        {
            return list;
        }
    }
}
