/*
 * Adapts one wire inside a bundle to the component bridge. It inherits the shared line behaviour
 * and overrides the data object, parameters, description, item id and comment with the wire's own
 * data.
 */
using System.Collections.Generic;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Sch.Base.Utils;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.ExtraObjects
{
	public sealed class HarnessComponentBridgeToWire : HarnessComponentBridgeToLine
	{
		public override ISchDataObject DataObject => WireContent.WireData.DataObject;

		/// <summary>
		/// Narrows the base LineContent with as. The constructor only takes sub-wire content, so
		/// this is non-null for instances built here.
		/// </summary>
		private HarnessBundleSubWireContent WireContent => LineContent as HarnessBundleSubWireContent;

		public HarnessComponentBridgeToWire(HarnessBundleSubWireContent wireContent, HarnessDocument ownerDocument)
			: base(wireContent, ownerDocument)
		{
		}

		public override THarnessObjectType DM_ObjectType() => THarnessObjectType.eHarnessWireType;

		public override IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters(DMObjectAdapter ownerObject)
		{
			List<ParameterAdapterBase> parameterAdapters = CollectParameterAdapters(ownerObject, WireContent.WireData.Parameters, new[] { "Color" });
			// "Color" is passed to the base collector, and a special adapter built from ColorName
			// is then appended, so the colour value comes from the wire's colour name.
			parameterAdapters.Add(new SpecialParameterAdapter(System.Guid.NewGuid(), ownerObject, "Color", WireContent.WireData.ColorName));
			return parameterAdapters;
		}

		public override string GetComponentDescription()
		{
			string description = WireContent.WireData.Description;
			// An empty or asterisk description falls back to the generic wire text; GetComment
			// does the same with the plural text.
			return !description.IsEmptyOrAsterisk() ? description : Resources.Wire;
		}

		public override string GetDesignItemId() => WireContent.Id.ToString();

		public override string GetComment()
		{
			string comment = WireContent.WireData.Comment;
			return !comment.IsEmptyOrAsterisk() ? comment : Resources.Wires;
		}
	}
}
