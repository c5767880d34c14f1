using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    /// <summary>
    /// Options of a "save waveforms as text" export: target file, delimiter, what to export and
    /// which data (plotted values or complex values).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TSaveWaveAsTextOptions
    {
        [MarshalAs(UnmanagedType.BStr)] public string Filename;
        [MarshalAs(UnmanagedType.BStr)] public string Delimiter;
        public TExportType ExportType;
        [MarshalAs(UnmanagedType.I1)] public bool ExportAllWaves;
        [MarshalAs(UnmanagedType.I1)] public bool DataToExport_Plot;
        [MarshalAs(UnmanagedType.I1)] public bool DataToExport_Complex;
    }
}
