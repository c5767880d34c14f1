/*
 * Empty BasePanel subclass from which the Sim Data panel view derives.
 */
using Melnotro.Views.Common;

namespace Melnotro.SimData.DocumentViews;

public class SimDataPanelBase : BasePanel
{
}
