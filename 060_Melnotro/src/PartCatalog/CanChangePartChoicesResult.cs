using System.Runtime.InteropServices;
using RT_Catalog2;

namespace PartCatalog
{
    /// <summary>
    /// A part catalog result telling whether the user may manage part choices.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CanChangePartChoicesResult : PartCatalog2Result, ICanChangePartChoicesResult
    {
        private readonly bool canChange;

        public CanChangePartChoicesResult(bool argCanChange)
        {
            canChange = argCanChange;
        }

        public bool GetCanChange()
        {
            return canChange;
        }
    }
}
