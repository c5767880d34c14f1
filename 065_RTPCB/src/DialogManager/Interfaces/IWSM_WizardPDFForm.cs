/*
 * Defines a modal PDF wizard form that copies values in from an IWSM_ExporterSettings object with
 * ImportSettings and out to one with ExportSettings. ShowModal returns an integer result.
 */
using System.Runtime.InteropServices;

namespace DialogManager.Interfaces
{
  [Guid("BA7F48B0-F00E-44D4-8C9C-2124ED9BAFD1")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComVisible(true)]
  public interface IWSM_WizardPDFForm
  {
    int ShowModal();
    void ImportSettings([In, MarshalAs(UnmanagedType.Interface)] IWSM_ExporterSettings argSettings);
    void ExportSettings([In, MarshalAs(UnmanagedType.Interface)] IWSM_ExporterSettings argSettings);
  }
}
