/*
 * An empty panel type that derives from BasePanel and adds no members.
 */
using Melnotro.Simulation.Common.DocumentViews;
using Melnotro.Views.Common;


namespace Melnotro.Simulation.Common.DocumentViews;

public class SimulationCommonPanelBase : BasePanel
{

}
