using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    /// <summary>
    /// Marks the document view of a simulation data document's navigator panel (the host asks a
    /// view for it to find the panel); part 151's navigator view implements it. It has no members
    /// that the code calls.
    /// </summary>
    [ComVisible(true)]
    public interface ISDFNavigatorViewInterface
    {
    }
}
