/*
 * Presents a FullComponent as RT_Workspace.IComponent and IWSM_Component on top of the part
 * adapter. It forwards cross-probing, designator updates and footprint lookup. It exposes the
 * physical-component and sub-part collections as count and index pairs, plus add and clear. The
 * members ending in _IComponent route IComponent's unique-id members to the DM_UniqueId members
 * reached through this.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using RT_InterfaceListAdapter;
    using RT_Workspace;
    using System;

    internal class FullComponentAdapter : PartAdapter, RT_Workspace.IComponent, WS_Interfaces.IWSM_Component
    {
        public FullComponentAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private FullComponent AdaptedObject => GetAdaptedObject<FullComponent>();

        public void DM_DoCrossProbe()
        {
            AdaptedObject.DoCrossProbe();
        }

        public void DM_IncrementallyUpdatePhysicalDesignators(System.Boolean argNewHasDesignatorRecord, System.Boolean argNewDesignatorLocked, System.String argNewPhysicalDesignator)
        {
            // All three arguments go straight to IncrementallyUpdatePhysicalDesignators without
            // checks or conversion.
            AdaptedObject.IncrementallyUpdatePhysicalDesignators(argNewHasDesignatorRecord, argNewDesignatorLocked, argNewPhysicalDesignator);
        }

        public System.Int32 DM_PhysicalComponentCount()
        {
            return AdaptedObject.PhysicalComponents.Count;
        }

        public RT_Workspace.IComponent DM_PhysicalComponents(System.Int32 argIndex)
        {
            // DM_PhysicalComponentCount reads Count of the same collection, so the two form an
            // index pair; the index itself is not checked here.
            _ = BasicUtils.ObjectSupports<RT_Workspace.IComponent>(AdaptedObject.PhysicalComponents[argIndex], out RT_Workspace.IComponent Result);
            return Result;
        }

        public System.String DM_PhysicalPath()
        {
            return AdaptedObject.GetState_PhysicalPath();
        }

        public System.Int32 DM_SubPartCount()
        {
            return AdaptedObject.SubParts.Count;
        }

        public RT_Workspace.IPart DM_SubParts(System.Int32 argIndex)
        {
            // Same pattern for sub-parts: DM_SubPartCount bounds the index and ObjectSupports
            // converts the item to IPart.
            _ = BasicUtils.ObjectSupports<RT_Workspace.IPart>(AdaptedObject.SubParts[argIndex], out RT_Workspace.IPart Result);
            return Result;
        }

        public System.String DM_UniqueIdFromFlatComponent()
        {
            // Always returns an empty string without consulting the adapted component.
            return string.Empty;
        }

        public System.String DM_UniqueIdName_IComponent()
        {
            return this.DM_UniqueIdName();
        }

        public System.String DM_UniqueIdPath_IComponent()
        {
            return this.DM_UniqueIdPath();
        }

        public System.String DM_UniqueId_IComponent()
        {
            // A null or empty unique id is reported as null rather than "", while the name and
            // path variants above return their values unchanged.
            System.String Temp = this.DM_UniqueId();
            if (String.IsNullOrEmpty(Temp))
            {
                return null;
            }
            return Temp;
        }

        public RT_Workspace.IComponentImplementation FootprintModel()
        {
            _ = BasicUtils.ObjectSupports<RT_Workspace.IComponentImplementation>(AdaptedObject.FootprintModel(), out RT_Workspace.IComponentImplementation Result);
            return Result;
        }

        public void PhysicalComponentsAdd(RT_Workspace.IComponent argPhysicalComponent)
        {
            // A null component is added as null; any other is converted to FullComponent first.
            AdaptedObject.PhysicalComponents.Add(argPhysicalComponent != null ? Adapters.ToClass<FullComponent>(argPhysicalComponent) : null);
        }

        public void PhysicalComponentsClear()
        {
            AdaptedObject.PhysicalComponents.Clear();
        }
    }
}
