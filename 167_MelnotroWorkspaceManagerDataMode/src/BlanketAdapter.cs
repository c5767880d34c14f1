/*
 * Presents a SpatialBlanket model object as IBlanket, giving count and indexed access to its
 * lines, net items and sheet symbols. Each indexed getter passes the model item through
 * BasicUtils.ObjectSupports to the requested interface.
 */
using Basic;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class BlanketAdapter : ConnectiveAdapter, IBlanket
    {
        public BlanketAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }

        /// <summary>
        /// The class name would otherwise reduce to Blanket, which does not match the wrapped
        /// SpatialBlanket type named in the invalid-access message.
        /// </summary>
        protected override string AdaptedObjectClassName()
        {
            return "SpatialBlanket";
        }

        SpatialBlanket AdaptedObject { get { return GetAdaptedObject<SpatialBlanket>(); } }
        
        public int DM_LineCount()
        {
            return AdaptedObject.GetLineCount();
        }

        public ILine DM_Lines(int argIndex)
        {
            BasicUtils.ObjectSupports<ILine>(AdaptedObject.GetLines(argIndex), out ILine result);
            return result;
        }

        public int DM_NetItemCount()
        {
            return AdaptedObject.GetNetItemCount();
        }

        public INetItem DM_NetItems(int argIndex)
        {
            BasicUtils.ObjectSupports<INetItem>(AdaptedObject.GetNetItems(argIndex), out INetItem result);
            return result;
        }

        public int DM_SheetSymbolCount()
        {
            return AdaptedObject.GetSheetSymbolCount();
        }

        public ISheetSymbol DM_SheetSymbols(int argIndex)
        {
            BasicUtils.ObjectSupports<ISheetSymbol>(AdaptedObject.GetSheetSymbols(argIndex),
                                                    out ISheetSymbol result);
            return result;
        }
    }
}
