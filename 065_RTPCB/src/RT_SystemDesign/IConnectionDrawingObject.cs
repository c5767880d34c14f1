/*
 * Declares the COM-visible connection drawing object: its source file or files, its connection
 * type, and the nets, net groups and entries it holds, plus commands that add and remove wires,
 * parts, nets and net groups. Because the interface is IUnknown-based, native callers reach each
 * member by vtable slot in declaration order, so inserting, removing or reordering members moves
 * those slots.
 */
using RT_SystemDesign.ECO;
using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    [Guid("19B10F49-DF7A-445A-B6D8-F16F7653320C")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConnectionDrawingObject : IParametrizedDrawingPrimitive, IDrawingPrimitive, ILineStyleHolder, IDesignatorHolder
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSource();

        void SetSource([MarshalAs(UnmanagedType.BStr)] string value);

        string[] GetSources();

        TSdConnectionType GetConnectionType();

        void SetConnectionType(TSdConnectionType connectionType);

        IDrawingObjectConnectionNet[] GetConnectionNets();

        IDrawingObjectConnectionNetGroup[] GetConnectionNetGroups();

        IDrawingObjectConnectionEntry[] GetConnectionEntries();

        int GetNumberOfConnections();

        string GetSourceRelativePath(string fileName);

        /// <summary>
        /// AddWire has a matching CanAddWire query, while RemoveWire, RemovePartFromEntry, AddNet,
        /// RemoveNet and RemoveNetGroup pick their target by int key.
        /// </summary>
        void AddWire();

        bool CanAddWire();

        void RemoveWire(int key);

        void AddPartToEntry();

        void RemovePartFromEntry(int key);

        void AddNet(int key);

        void AddNetGroup();

        void RemoveNet(int key);

        void RemoveNetGroup(int key);

        void SetSelectedEntry(IDrawingObjectConnectionEntry selectedEntry);

        void SelectHarnessSource();

        void CrossProbeToConnection(string netName);
    }
}
