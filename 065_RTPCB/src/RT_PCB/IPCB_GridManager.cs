/*
 * Declares the COM interface of a native grid and guide manager. Add methods create Cartesian,
 * polar and MCAD grids, guide lines and snap points, and return them as interfaces. Delete methods
 * remove a single item or every item of a kind, and iterators walk grids and guides. Grid priority
 * moves one step at a time, with a Can query for each direction. Lookups find the grid for a
 * primitive or a point.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("8F3B8889-1B65-42D7-A6AC-C368FE5B8EB2")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GridManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_CartesianGrid AddCartesianGrid();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PolarGrid AddPolarGrid();

        /// <summary>
        /// The horizontal guide takes only a Y and the vertical guide only an X, while the
        /// 45-degree guides take both. argSource crosses as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PlacementGuideLine AddHorizontalGuide([In] int argy, [In, MarshalAs(UnmanagedType.I1)] bool argStaticGuide,
                                                   [In, MarshalAs(UnmanagedType.Interface)]
                                                   IPCB_Primitive argSource);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PlacementGuideLine AddVerticalGuide([In] int argx, [In, MarshalAs(UnmanagedType.I1)] bool argStaticGuide,
                                                 [In, MarshalAs(UnmanagedType.Interface)]
                                                 IPCB_Primitive argSource);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PlacementGuideLine AddPlus45DegreeGuide([In] int argx, [In] int argy,
                                                     [In, MarshalAs(UnmanagedType.I1)] bool argStaticGuide,
                                                     [In, MarshalAs(UnmanagedType.Interface)]
                                                     IPCB_Primitive argSource);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PlacementGuideLine AddMinus45DegreeGuide([In] int argx, [In] int argy,
                                                      [In, MarshalAs(UnmanagedType.I1)] bool argStaticGuide,
                                                      [In, MarshalAs(UnmanagedType.Interface)]
                                                      IPCB_Primitive argSource);

        /// <summary>
        /// argSource here lacks [In], but as a by-value reference parameter it is still marshalled
        /// in only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PlacementGuideSnapPoint AddSnapPoint([In] int argx, [In] int argy,
                                                  [In, MarshalAs(UnmanagedType.I1)] bool argStaticGuide,
                                                  [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argSource);

        /// <summary>
        /// DeleteGrid and DeleteGuide return a one-byte bool; DeleteAllGuides and DeleteAllGrids
        /// return nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DeleteGrid([In, MarshalAs(UnmanagedType.Interface)] IPCB_PlacementGrid argGrid);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DeleteGuide([In, MarshalAs(UnmanagedType.Interface)] IPCB_PlacementGuide argGuide);

        void DeleteAllGuides();

        void DeleteAllGrids();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PlacementGridIterator CreatePlacementGridIterator();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_RealPlacementGuideIterator CreateRealPlacementGuideIterator();

        /// <summary>
        /// Receives both the board and the grid to edit as interface pointers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunGridEditor([In, MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard,
                           [In, MarshalAs(UnmanagedType.Interface)] IPCB_PlacementGrid argGrid);

        void NextStateID();

        void ResolveGridPriorities();

        /// <summary>
        /// Each Can query has the same signature as the step it matches, so a caller can check
        /// before calling IncrementGridPriority or DecrementGridPriority.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanIncrementGridPriority([In, MarshalAs(UnmanagedType.Interface)] IPCB_PlacementGrid argGrid);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IncrementGridPriority([In, MarshalAs(UnmanagedType.Interface)] IPCB_PlacementGrid argGrid);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanDecrementGridPriority([In, MarshalAs(UnmanagedType.Interface)] IPCB_PlacementGrid argGrid);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DecrementGridPriority([In, MarshalAs(UnmanagedType.Interface)] IPCB_PlacementGrid argGrid);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_CartesianGrid AddMCADCartesianGrid();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PolarGrid AddMCADPolarGrid();

        void DeleteAllMCADGrids();

        /// <summary>
        /// A grid can be found either from a primitive or from integer X and Y coordinates.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PlacementGrid FindApplicableGrid([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PlacementGrid FindApplicableGridByXY(int argX, int argY);

        void BeginUpdate();

        void EndUpdate();

        /// <summary>
        /// Takes the primitive rather than the guide, unlike DeleteGuide.
        /// </summary>
        void RemoveAssociatedGuide([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
    }
}
