using System.Runtime.InteropServices;
using EDP;
using RT_Catalog2;

namespace PartCatalog
{
    /// <summary>
    /// A part catalog result holding, per component, whether its part choices may be changed
    /// (CanChangeComponentPartChoicesData).
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CanChangeComponentPartChoicesListResult : PartCatalog2Result, ICanChangeComponentPartChoicesListResult
    {
        private readonly InterfaceList list = new InterfaceList();

        public InterfaceList GetCanChangeComponentPartChoicesList()
        {
            return list;
        }
    }
}
