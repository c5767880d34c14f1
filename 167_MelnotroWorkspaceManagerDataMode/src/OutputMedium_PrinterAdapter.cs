/*
 * Adds printer name access to the base output medium adapter by reading and writing PrinterName on
 * the wrapped OutputMedium_Printer; the setter passes the name through DXP.StringUtils.Unnull.
 */
using Melnotro.WorkspaceManager.Core;
using ws_interfaces = WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal class OutputMedium_PrinterAdapter(AbstractObject aAdaptedObject)
    : OutputMediumAdapter(aAdaptedObject),
      ws_interfaces.IOutputMedium_Printer
{
    private OutputMedium_Printer AdaptedObject
    {
        get { return GetAdaptedObject<OutputMedium_Printer>(); }
    }

    public string GetPrinterName()
    {
        return AdaptedObject.PrinterName;
    }

    public void SetPrinterName(string argValue)
    {
        AdaptedObject.PrinterName = DXP.StringUtils.Unnull(argValue);
    }
}
