/*
 * Pairs a component's GUID text with a yes-or-no answer for COM callers. Both values are fixed in
 * the constructor and returned unchanged, with no check that the GUID is well formed or non-null.
 */
using System.Runtime.InteropServices;

namespace PartCatalog
{
    /// <summary>
    /// Whether the part choices of one component may be changed.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CanChangeComponentPartChoicesData
    {
        private readonly string componentGuid;
        private readonly bool canChange;

        public CanChangeComponentPartChoicesData(string argComponentGuid, bool argCanChange)
        {
            componentGuid = argComponentGuid;
            canChange = argCanChange;
        }

        public string GetComponentGUID()
        {
            return componentGuid;
        }

        public bool GetCanChange()
        {
            return canChange;
        }
    }
}
