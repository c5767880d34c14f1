/*
 * Declares the COM-visible contract for export settings under a fixed GUID, IUnknown-based so
 * clients bind to its method order. Every setting is a Set/Get pair. Prefix lists travel as single
 * comma-separated strings, and default component values also travel as strings. CopyFrom takes
 * another instance of the same interface, and the XML methods report success as bool.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Xml.Serialization;

namespace Melnotro.Melmedex.Exporter
{
    /// <summary>
    /// The Melmedex export options COM interface
    /// </summary>
    [Guid("865DE3DF-668F-4B56-8467-778EDFC0DB8E")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelmedexExportOptions
    {
        /// <summary>
        /// Declaration order defines the vtable slots, so reordering or inserting members breaks
        /// existing COM clients.
        /// </summary>
        void SetOutputFileName(string fileName);

        string GetOutputFileName();

        void SetResistorPrefixes(string commaSeparatedPrefixes);

        string GetResistorPrefixes();

        void SetCapacitorPrefixes(string commaSeparatedPrefixes);

        string GetCapacitorPrefixes();

        void SetInductorPrefixes(string commaSeparatedPrefixes);

        string GetInductorPrefixes();

        void SetIntegratedCircuitsPrefixes(string commaSeparatedPrefixes);

        string GetIntegratedCircuitsPrefixes();

        void SetInputOutputPrefixes(string commaSeparatedPrefixes);

        string GetInputOutputPrefixes();

        /// <summary>
        /// The enum crosses COM as its underlying integer: 0, 1 or 2.
        /// </summary>
        void SetLengthUnits(LengthUnit unit);

        LengthUnit GetLengthUnits();

        void SetDefaultResistance(string value);

        string GetDefaultResistance();

        void SetDefaultInductance(string value);

        string GetDefaultInductance();

        void SetDefaultCapacitance(string value);

        string GetDefaultCapacitance();

        void SetMergeNetTies(bool merge);

        bool GetMergeNetTies();

        void SetOverridePartNumber(bool value);

        bool GetOverridePartNumber();

        void SetOverrideParameterName(string name);

        string GetOverrideParameterName();

        void CopyFrom(IMelmedexExportOptions sourceOptions);

        bool LoadFromXML(string fileName);

        bool SaveToXML(string fileName);
    }
}
