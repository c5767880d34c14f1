using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Walks the schematic objects of a container: filters are added first, then FirstSchObject and
    /// NextSchObject return the matching objects one by one (null at the end).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_Iterator
    {
        void SetState_FilterAll();

        void AddFilter_ObjectSet(ref TObjectSet argObjectSet);

        void AddFilter_CurrentPartPrimitives();

        void AddFilter_CurrentDisplayModePrimitives();

        void AddFilter_CurrentDisplayModePrimitivesWithHiddenPins();

        void AddFilter_PartPrimitives(int argPartId, byte argDisplayMode);

        void AddFilter_Area(int argx1, int argy1, int argx2, int argy2);

        void SetState_IterationDepth(TIterationDepth argIterationDepth);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer FirstSchObject();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer NextSchObject();

        void SetContainer([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);
    }
}
