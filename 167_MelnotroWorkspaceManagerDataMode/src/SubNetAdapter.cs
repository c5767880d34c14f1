/*
 * Adapts a SubNet to RT_Workspace.ISubNet by turning each of its collections into a count method
 * plus an indexed accessor. The collections are seven node kinds, lines, signals and signal links.
 * Every count call and every indexed call invokes the SubNet's collection method again, for
 * example CrossSheetNodes() or Lines(). A caller walks a collection by asking DM_XCount() and then
 * calling DM_X(i) for i from 0 to that count minus one. Each indexed item is passed through
 * ObjectSupports to get its interface: ISignalNode for every node kind, or ILine, ISignalLink or
 * ISignal. DM_Net does the same for the single owning net.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SubNetAdapter : ConnectiveAdapter,RT_Workspace.ISubNet
    {
        public SubNetAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        private SubNet AdaptedObject => GetAdaptedObject<SubNet>();

        public int DM_CrossSheetNodeCount()
        {
            return AdaptedObject.CrossSheetNodes().Count;
        }

        /// <summary>
        /// Example: if DM_CrossSheetNodeCount returns 3, the valid arguments here are 0, 1 and 2.
        /// The list is fetched again on this call rather than reused from the count.
        /// </summary>
        public RT_Workspace.ISignalNode DM_CrossSheetNodes(int argIndex)
        {
            RT_Workspace.ISignalNode c;
            BasicUtils.ObjectSupports<RT_Workspace.ISignalNode>(AdaptedObject.CrossSheetNodes()[argIndex],out c);
            return c;
        }

        public int DM_LineCount()
        {
            return AdaptedObject.Lines().Count;
        }

        public RT_Workspace.ILine DM_Lines(int argIndex)
        {
            RT_Workspace.ILine c;
            BasicUtils.ObjectSupports<RT_Workspace.ILine>(AdaptedObject.Lines()[argIndex],out c);
            return c;
        }

        /// <summary>
        /// Unlike the other members, this wraps one object, the SubNet's Net property, rather than
        /// an entry picked by index.
        /// </summary>
        public RT_Workspace.INet DM_Net()
        {
            RT_Workspace.INet c;
            BasicUtils.ObjectSupports<RT_Workspace.INet>(AdaptedObject.Net,out c);
            return c;
        }

        public int DM_NetLabelNodeCount()
        {
            return AdaptedObject.NetLabelNodes().Count;
        }

        public RT_Workspace.ISignalNode DM_NetLabelNodes(int argIndex)
        {
            RT_Workspace.ISignalNode c;
            BasicUtils.ObjectSupports<RT_Workspace.ISignalNode>(AdaptedObject.NetLabelNodes()[argIndex],out c);
            return c;
        }

        /// <summary>
        /// Nodes() is read through its own SubNet method, just like the pin, port, power object,
        /// sheet entry, net label and cross-sheet lists. No count here is built from another.
        /// </summary>
        public int DM_NodeCount()
        {
            return AdaptedObject.Nodes().Count;
        }

        public RT_Workspace.ISignalNode DM_Nodes(int argIndex)
        {
            RT_Workspace.ISignalNode c;
            BasicUtils.ObjectSupports<RT_Workspace.ISignalNode>(AdaptedObject.Nodes()[argIndex],out c);
            return c;
        }

        public int DM_PinNodeCount()
        {
            return AdaptedObject.PinNodes().Count;
        }

        public RT_Workspace.ISignalNode DM_PinNodes(int argIndex)
        {
            RT_Workspace.ISignalNode c;
            BasicUtils.ObjectSupports<RT_Workspace.ISignalNode>(AdaptedObject.PinNodes()[argIndex],out c);
            return c;
        }

        public int DM_PortNodeCount()
        {
            return AdaptedObject.PortNodes().Count;
        }

        public RT_Workspace.ISignalNode DM_PortNodes(int argIndex)
        {
            RT_Workspace.ISignalNode c;
            BasicUtils.ObjectSupports<RT_Workspace.ISignalNode>(AdaptedObject.PortNodes()[argIndex],out c);
            return c;
        }

        public int DM_PowerObjectNodeCount()
        {
            return AdaptedObject.PowerObjectNodes().Count;
        }

        public RT_Workspace.ISignalNode DM_PowerObjectNodes(int argIndex)
        {
            RT_Workspace.ISignalNode c;
            BasicUtils.ObjectSupports<RT_Workspace.ISignalNode>(AdaptedObject.PowerObjectNodes()[argIndex],out c);
            return c;
        }

        public int DM_SheetEntryNodeCount()
        {
            return AdaptedObject.SheetEntryNodes().Count;
        }

        public RT_Workspace.ISignalNode DM_SheetEntryNodes(int argIndex)
        {
            RT_Workspace.ISignalNode c;
            BasicUtils.ObjectSupports<RT_Workspace.ISignalNode>(AdaptedObject.SheetEntryNodes()[argIndex],out c);
            return c;
        }

        /// <summary>
        /// DM_SignalCount pairs with DM_Signals at the end of the class, not with the signal-link
        /// members that sit between them.
        /// </summary>
        public int DM_SignalCount()
        {
            return AdaptedObject.Signals().Count;
        }

        public int DM_SignalLinkCount()
        {
            return AdaptedObject.SignalLinks().Count;
        }

        /// <summary>
        /// Signal links come back as ISignalLink, separate from the ISignal entries that DM_Signals
        /// returns, even though both go through the same ObjectSupports step.
        /// </summary>
        public RT_Workspace.ISignalLink DM_SignalLinks(int argIndex)
        {
            RT_Workspace.ISignalLink c;
            BasicUtils.ObjectSupports<RT_Workspace.ISignalLink>(AdaptedObject.SignalLinks()[argIndex],out c);
            return c;
        }

        public RT_Workspace.ISignal DM_Signals(int argIndex)
        {
            RT_Workspace.ISignal c;
            BasicUtils.ObjectSupports<RT_Workspace.ISignal>(AdaptedObject.Signals()[argIndex],out c);
            return c;
        }
    }

}
