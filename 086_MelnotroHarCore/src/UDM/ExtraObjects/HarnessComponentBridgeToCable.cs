/*
 * Presents a cable sub-line content as a harness component of cable type. Its data object,
 * parameters, description and comment are drawn from the cable's CablesData entries, mostly the
 * first one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Utils;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.ExtraObjects
{
    public sealed class HarnessComponentBridgeToCable : HarnessComponentBridgeToLine
    {
        /// <summary>
        /// First() throws when CablesData is empty.
        /// </summary>
        public override ISchDataObject DataObject => CableContent.CablesData.First().DataObject;

        /// <summary>
        /// This is null whenever LineContent is not a HarnessBundleSubCableContent.
        /// </summary>
        private HarnessBundleSubCableContent CableContent => LineContent as HarnessBundleSubCableContent;


        public HarnessComponentBridgeToCable(HarnessBundleSubCableContent cableContent, HarnessDocument ownerDocument) : base(cableContent, ownerDocument)
        {
        }



        public override THarnessObjectType DM_ObjectType() => THarnessObjectType.eHarnessCableType;

        /// <summary>
        /// Parameters from every cable data entry are flattened in order into one sequence before
        /// the adapters are built.
        /// </summary>
        public override IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters(DMObjectAdapter ownerObject) =>
                CollectParameterAdapters(ownerObject, CableContent.CablesData.SelectMany(cableData => cableData.Parameters), Array.Empty<string>());


        /// <summary>
        /// Returns the first cable's description, or the Resources.Cable text when that description
        /// is empty or an asterisk.
        /// </summary>
        public override string GetComponentDescription()
        {
            string cableDescription = CableContent.CablesData.FirstOrDefault()?.Description;
            return !cableDescription.IsEmptyOrAsterisk() ? cableDescription : Resources.Cable;
        }
        public override string GetDesignItemId() => CableContent.Id.ToString();

        /// <summary>
        /// The fallback here is Resources.Cables, not the Resources.Cable text used for the
        /// description.
        /// </summary>
        public override string GetComment()
        {
            string cableComment = CableContent.CablesData.FirstOrDefault()?.Comment;
            return !cableComment.IsEmptyOrAsterisk() ? cableComment : Resources.Cables;
        }

        /// <summary>
        /// The wire data is projected lazily from each sub-wire, in sub-wire order.
        /// </summary>
        public IEnumerable<HarnessWireData> GetWireDatas() => CableContent.SubWiresContent.Select(sw => sw.WireData);
    }
}
