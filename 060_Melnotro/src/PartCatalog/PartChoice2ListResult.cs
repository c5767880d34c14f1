using System.Runtime.InteropServices;

namespace PartCatalog
{
    /// <summary>
    /// A part catalog result holding part choices.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartChoice2ListResult : PartCatalog2Result
    {
        private readonly PartChoice2List partChoiceList = new PartChoice2List();

        public PartChoice2List GetPartChoiceList()
        {
            return partChoiceList;
        }
    }
}
