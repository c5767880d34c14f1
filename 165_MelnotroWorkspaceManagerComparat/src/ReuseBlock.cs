/*
 * Wraps reuse blocks, their components and their nets. ReuseBlock defers every value to first
 * access and then caches it: single values through Lazy wrappers, and the component and net lists
 * through null-checked properties. ReuseComponent and ReuseNet each wrap one underlying object and
 * cast its factory wrapper to Component or Net.
 */
using System;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class ReuseBlock : DMObject
    {
        private IReuseBlock ReuseBlockIntf { get; set; }

        /// <summary>
        /// A Lazy value runs its delegate at most once. After the first read, later changes on the
        /// interface are not seen.
        /// </summary>
        private readonly Lazy<string> blockId;
        public string BlockId => blockId.Value;

        private readonly Lazy<bool> isDissolved;
        public bool IsDissolved => isDissolved.Value;

        /// <summary>
        /// Unlike BlockId, the two revision values are returned exactly as the interface gives
        /// them, without Unnull.
        /// </summary>
        private readonly Lazy<string> blockItemRevisionGUID;
        public string BlockItemRevisionGUID => blockItemRevisionGUID.Value;

        private readonly Lazy<string> selectedPcbItemRevisionGUID;
        public string SelectedPcbItemRevisionGUID => selectedPcbItemRevisionGUID.Value;

        private DMObjectList reuseComponents;
        /// <summary>
        /// The list is built on first read, in index order, and the same instance is returned
        /// afterwards.
        /// </summary>
        public DMObjectList ReuseComponents
        {
            get
            {
                if (reuseComponents == null)
                {
                    reuseComponents = new DMObjectList( OwnerDocument );
                    int componentCount = ReuseBlockIntf.DM_GetReuseComponentCount();
                    for (int i = 0; i < componentCount; i++)
                    {
                        DMObject reuseComponent = WrapperFactory.Instance.GetOrCreateWrapper( ReuseBlockIntf.DM_GetReuseComponentByIndex(i) );
                        reuseComponents.Add( reuseComponent );
                    }
                }
                return reuseComponents;
            }
        }

        private DMObjectList reuseNets;
        public DMObjectList ReuseNets
        {
            get
            {
                if (reuseNets == null)
                {
                    reuseNets = new DMObjectList(OwnerDocument);
                    int netCount = ReuseBlockIntf.DM_GetReuseNetCount();
                    for (int i = 0; i < netCount; i++)
                    {
                        DMObject reuseNet = WrapperFactory.Instance.GetOrCreateWrapper(ReuseBlockIntf.DM_GetReuseNetByIndex(i));
                        reuseNets.Add(reuseNet);
                    }
                }
                return reuseNets;
            }
        }

        /// <summary>
        /// Only the interface is stored here, and no call to it happens until a property is read.
        /// </summary>
        public ReuseBlock(IReuseBlock reuseBlock) : base(reuseBlock)
        {
            ReuseBlockIntf = reuseBlock;

            blockId = new Lazy<string>(
                () => ReuseBlockIntf.DM_BlockID().Unnull()
            );

            isDissolved = new Lazy<bool>(
                () => ReuseBlockIntf.DM_IsDissolved()
            );

            blockItemRevisionGUID = new Lazy<string>(
                () => ReuseBlockIntf.DM_BlockItemRevisionGUID()
            );

            selectedPcbItemRevisionGUID = new Lazy<string>(
                () => ReuseBlockIntf.DM_SelectedPCBItemRevisionGUID()
            );
        }
    }

    class ReuseComponent : DMObject
    {
        public Component Component { get; }

        public ReuseComponent( IReuseComponent reuseComponent ) : base( reuseComponent )
        {
            // The cast throws InvalidCastException if the factory's wrapper for DM_Component() is
            // not a Component.
            Component = (Component) WrapperFactory.Instance.GetOrCreateWrapper( reuseComponent.DM_Component() );
        }
    }

    class ReuseNet : DMObject
    {
        public Net Net { get; }

        public ReuseNet(IReuseNet reuseNet) : base(reuseNet)
        {
            // The same cast rule as in ReuseComponent applies: the factory wrapper for DM_Net()
            // must be a Net, or the cast throws.
            Net = (Net)WrapperFactory.Instance.GetOrCreateWrapper(reuseNet.DM_Net());
        }
    }
}
