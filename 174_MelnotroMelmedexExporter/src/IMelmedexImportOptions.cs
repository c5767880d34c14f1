/*
 * COM-visible, IUnknown-based contract for import settings under a fixed GUID: an input file name
 * Set/Get pair, CopyFrom, and XML load and save returning success; member order fixes the vtable
 * layout.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Xml.Serialization;

namespace Melnotro.Melmedex.Exporter
{
    /// <summary>
    /// The Melmedex import options COM interface
    /// </summary>
    [Guid("1610D11A-6932-4C10-AC5A-2ECC474D9ACD")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelmedexImportOptions
    {
        void SetInputFileName(string fileName);

        string GetInputFileName();

        void CopyFrom(IMelmedexImportOptions sourceOptions);

        bool LoadFromXML(string fileName);

        bool SaveToXML(string fileName);
    }
}
