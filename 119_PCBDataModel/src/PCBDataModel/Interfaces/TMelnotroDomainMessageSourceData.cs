using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces
{
    /// <summary>
    /// The source of a domain message of the data model. No file of the tree reads a field of it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TMelnotroDomainMessageSourceData
    {
    }
}
