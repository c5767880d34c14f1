/*
 * Base for printing media whose TargetPrinter property comes from each subclass's
 * GetTargetPrinter.
 */
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal abstract class OutputMedium_Printable : OutputMedium
{
	public IWSM_EnhancedPrinterInfo TargetPrinter => GetTargetPrinter();

	public OutputMedium_Printable(Connective aOutputGroup)
		: base(aOutputGroup)
	{
	}
}
