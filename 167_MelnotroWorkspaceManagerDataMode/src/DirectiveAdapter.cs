/*
 * Presents a schematic Directive as IWSM_Directive. Values leaving the adapter are converted to
 * the requested interface with BasicUtils.ObjectSupports, and documents coming in are converted
 * back to classes with Adapters.ToClass.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using DXP;
    using RT_SystemDesign.ECO;
    using Rt_Schematic;
    using RT_Workspace;
    using IInterfaceList = RT_InterfaceListAdapter.IInterfaceListAdapter;

    internal class DirectiveAdapter : NetItemAdapter, WS_Interfaces.IWSM_Directive
    {
        public DirectiveAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private Directive AdaptedObject { get => GetAdaptedObject<Directive>(); }

        public IDirectiveData DirectiveData()
        {
            // The boolean returned by ObjectSupports is discarded, so the caller receives whatever
            // the out parameter holds.
            _ = BasicUtils.ObjectSupports(AdaptedObject.DirectiveData, out IDirectiveData Result);
            return Result;
        }

        public WS_Interfaces.IWSM_Directive Replicate(WS_Interfaces.IWSM_Document argSourceDocument)
        {
            // A null source document is passed on as null; any other document is converted to
            // Connective before the directive replicates itself.
            _ = BasicUtils.ObjectSupports(AdaptedObject.Replicate(argSourceDocument != null ? Adapters.ToClass<Connective>(argSourceDocument) : null), out WS_Interfaces.IWSM_Directive Result);
            return Result;
        }
    }
}
