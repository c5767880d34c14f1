/*
 * Synchronizes a layout harness no-connect data object with its wiring counterpart, read as
 * ISchDataHarnessNoConnect on the wiring side and as ISchDataHarnessNoConnectData on the layout
 * side. Execute only registers the origin-id pair and sets the flag that makes RecreateIds return
 * at once. CopyDataFromWiringToLayout copies the designator, a new list of connected wire ids and
 * the parameters. RecreateIds translates those wire ids through the wiring-to-layout map, writing
 * the shared empty list when GetRecreatedIds gives null.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using SCHInterfaces;

namespace Melnotro.Har.Core.Synchronization.Actions
{
    internal class HarnessSynchronizationHarnessNoConnectData : HarnessSynchronizationActionBase
    {
        protected ISchDataHarnessNoConnect WiringDataNoConnect => WiringObject as ISchDataHarnessNoConnect;

        protected ISchDataHarnessNoConnectData LayoutDataNoConnectData
            => LayoutObject as ISchDataHarnessNoConnectData;

        public HarnessSynchronizationHarnessNoConnectData(IIdSynchronizer idSynchronizer,
                                                          ISchDataContainer wiringObject,
                                                          ISchDataContainer layoutObject,
                                                          ISchHarnessDocument destinationDocument) : base(
            idSynchronizer, wiringObject, layoutObject, destinationDocument)
        { }

        public override void Execute()
        {
            SkipRecreateIds = true;
            RegisterLayoutUniqueId();
            Message = $"{GetObjectDescription(LayoutDataNoConnectData)} is up to date";
        }

        public override void RecreateIds(System.Collections.Generic.IReadOnlyDictionary<string, string> wiringToLayoutIds)
        {
            if (SkipRecreateIds)
            {
                return;
            }
            System.Collections.Generic.List<string> recreatedIds = GetRecreatedIds(wiringToLayoutIds, LayoutDataNoConnectData.ConnectedWiresUniqueIds);
            InvokeDataModelObjectUpdate(LayoutDataNoConnectData.GetOwner(),
                () => LayoutDataNoConnectData.ConnectedWiresUniqueIds = recreatedIds ?? ListUtils.EmptyStringList);
        }
        
        protected void CopyDataFromWiringToLayout()
        {
            LayoutDataNoConnectData.Designator = WiringDataNoConnect.Designator;
            LayoutDataNoConnectData.ConnectedWiresUniqueIds =
                new System.Collections.Generic.List<string>(WiringDataNoConnect.ConnectedWiresUniqueIds);
            CopyDataParametersFromWiringToLayout();
        }

        /// <summary>
        /// Pairs the wiring object's id, held in WiringDiagramOriginUniqueId, with this layout
        /// object's own unique id.
        /// </summary>
        protected void RegisterLayoutUniqueId()
        {
            IdSynchronizer.RegisterLayoutUniqueId(LayoutDataNoConnectData.WiringDiagramOriginUniqueId,
                LayoutDataNoConnectData.GetUniqueId());
        }
    }
}
