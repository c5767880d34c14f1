/*
 * Represents a pin of a layout drawing harness component, grouping the cavity parts attached to it
 * by cavity part type and recording its wiring diagram origin and connected wire ids. The main
 * constructor reads these from the pin data object and binds the pin to its owning component. The
 * clone constructor reuses the source's cavity map and wire id list and attaches the pin to a new
 * owner.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.DesignUtils;
using Melnotro.Har.LayoutDrawing.Design.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Har.LayoutDrawing.Design
{
	public class HarnessLayoutPin : HarnessPinBase, IHasWiringDiagramOrigin
	{
		public IReadOnlyDictionary<THarnessCavityPartType, IReadOnlyList<IHarnessAssociatedPart>> Cavities { get; }

		public override IReadOnlyDictionary<THarnessCavityPartType, IReadOnlyList<IHarnessAssociatedPart>> HarnessCavities => Cavities;

		/// <summary>
		/// Typed view of the base owner: setting it stores the component, and reading yields null
		/// if the stored owner is not a HarnessLayoutComponent.
		/// </summary>
		public new HarnessLayoutComponent OwnerObject { get => base.OwnerObject as HarnessLayoutComponent; set => base.OwnerObject = value; }

		public Layer2Id WiringDiagramOriginId { get; }

		public override IHarnessComponent CreateComponent(ISchDataHarnessComponent dataComponent, string designator)
		{
			return HarnessLayoutComponentUtils.CreateAssociatedPart(dataComponent, designator);
		}

		public override IReadOnlyList<Layer2Id> ConnectedWiresIds { get; }

		protected override string DebuggerDisplay => $"HarnessLayoutPin {OwnerObject.Designator}.{Designator} ({Id})";

		public HarnessLayoutPin(Layer2Id id, ISchDataHarnessPin dataObject, HarnessLayoutComponent ownerObject) : base(id, dataObject)
		{
			var cavities = new Dictionary<THarnessCavityPartType, IReadOnlyList<IHarnessAssociatedPart>>();
			Cavities = cavities;
			// Cavities stays empty unless the data object exposes cavities. Types whose item list
			// is empty get no key, so presence of a key means at least one part.
			if (DataObject is ISchDataHarnessCavitiesOwner cavitiesOwner)
			{
				foreach (var itemType in cavitiesOwner.Cavities.Where(i => i.Value.Any()).Select(i => i.Key))
				{
					// Each part's position within its type's list goes into its designator, so
					// three parts of one type are built with indexes 0, 1 and 2.
					cavities.Add(itemType, cavitiesOwner.Cavities[itemType]
						.Select((item, index) => CreateHarnessLayoutAssociatedPart(item, itemType, index))
						.ToList());
				}
			}
			// A pin without a wiring diagram origin gets Layer2Id.Empty instead of an id.
			WiringDiagramOriginId = dataObject.HasWiringDiagramOrigin() ? new Layer2Id(dataObject.WiringDiagramOriginUniqueId) : Layer2Id.Empty;
			ConnectedWiresIds = Layer2Utils.ConvertToConnectedObjectsIds(dataObject.ConnectedWiresUniqueIds);
			OwnerObject = ownerObject;
		}

		private HarnessLayoutAssociatedPart CreateHarnessLayoutAssociatedPart(ISchDataHarnessComponent component, THarnessCavityPartType itemType, int index)
		{
			return new HarnessLayoutAssociatedPart(new Layer2Id(component.GetUniqueId()), this, component,
				HarnessAssociatedPartUtils.BuildCavityDesignator(GetOwnerDesignator(), Name, itemType, index));
		}

		public HarnessLayoutPin(HarnessLayoutPin harnessPin, HarnessLayoutComponent ownerObject) : base(harnessPin)
		{
			// The cavity dictionary is shared by reference with the source pin, and its parts were
			// built with the source pin passed in.
			Cavities = harnessPin.Cavities;
			WiringDiagramOriginId = harnessPin.WiringDiagramOriginId;
			ConnectedWiresIds = harnessPin.ConnectedWiresIds;
			OwnerObject = ownerObject;
		}
	}
}
