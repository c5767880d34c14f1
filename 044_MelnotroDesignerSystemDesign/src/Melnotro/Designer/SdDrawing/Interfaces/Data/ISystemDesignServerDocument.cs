using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SdDrawing.Interfaces.Data
{
    // A system design document as the server module and its views ask it, which no file of the tree held: written
    // from its callers.
    public interface ISystemDesignServerDocument
    {
        ISdDocument GetData();
    }
}
