namespace Melnotro.Har.LayoutDrawing.DesignUtils;

using System.Linq;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using RT_SchDataModel;

/// <summary>
/// Common utils for Component creation.
/// </summary>
public static class HarnessLayoutComponentUtils
{
	/// <summary>
	/// Method creates new component.
	/// </summary>
	public static HarnessLayoutComponent CreateAssociatedPart(ISchDataHarnessComponent dataComponent,
		string designator)
	{
		// The component id comes from the data component's unique id. It is created with an empty
		// pin list, so pins are never taken from the data component here.
		return new HarnessLayoutComponent(
			new Layer2Id(dataComponent.GetUniqueId()),
			dataComponent,
			Enumerable.Empty<ISchDataHarnessPin>(),
			designator);
	}
}
