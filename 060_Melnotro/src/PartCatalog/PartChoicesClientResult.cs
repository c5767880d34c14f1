using System.Runtime.InteropServices;

namespace PartCatalog
{
    /// <summary>
    /// The result of a part choices client call: whether it succeeded and, when not, why.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartChoicesClientResult : PartCatalog2Result
    {
        public PartChoicesClientResult(bool argIsSuccess, string argErrorMessage) : base(argIsSuccess, argErrorMessage)
        {
        }
    }
}
