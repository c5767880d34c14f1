using System.Runtime.InteropServices;

namespace PartCatalog
{
    /// <summary>
    /// The part choices of several components as the part choices client reads them (with their
    /// component revisions, managed parts and merged custom offers).
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartChoice2ExtListResult : PartChoice2ListResult
    {
    }
}
