using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Editors
{
    /// <summary>
    /// Shared base of the editors of layer spans (via and drill spans).
    /// </summary>
    public abstract class LayerSpanEditorBase : StackupEntityEditorBase
    {
        protected LayerSpanEditorBase(IStackupDocumentInternal document)
            : base(document)
        {
        }
    }
}
