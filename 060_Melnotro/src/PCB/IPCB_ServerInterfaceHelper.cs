/*
 * Static pass-throughs that take the PCB server interface as their first argument and call the
 * same-named member on it. Arguments, including paths, kinds and creation modes, pass through
 * unchanged, and results come back unchanged. What happens on an unknown path or kind is therefore
 * decided by the server, and a null server fails at the call.
 */
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on the board server given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_ServerInterfaceHelper
    {
        public static IPCB_LayerSetUtils LayerSet(IPCB_ServerInterface server) => server.LayerSet();

        public static IPCB_LayerUtils LayerUtils(IPCB_ServerInterface server) => server.LayerUtils();

        public static IPCB_Board GetCurrentPCBBoard(IPCB_ServerInterface server) => server.GetCurrentPCBBoard();

        /// <summary>
        /// GetPCBBoardByPath and LoadPCBBoardByPath forward the same path to two different server
        /// members; the helper does not choose between them for the caller.
        /// </summary>
        public static IPCB_Board GetPCBBoardByPath(IPCB_ServerInterface server, string argPath) => server.GetPCBBoardByPath(argPath);

        public static IPCB_Board LoadPCBBoardByPath(IPCB_ServerInterface server, string argPath) => server.LoadPCBBoardByPath(argPath);

        public static IPCB_Library GetPCBLibraryByPath(IPCB_ServerInterface server, string argPath) => server.GetPCBLibraryByPath(argPath);

        /// <summary>
        /// Forwards all three arguments in the order the server member takes them.
        /// </summary>
        public static IPCB_Primitive PCBObjectFactory(IPCB_ServerInterface server, TObjectId argObjectId, TDimensionKind argDimensionKind, TObjectCreationMode argCreationMode) => server.PCBObjectFactory(argObjectId, argDimensionKind, argCreationMode);

        /// <summary>
        /// The object goes by ref straight to the server, so anything the server writes to it
        /// reaches the caller's variable.
        /// </summary>
        public static void DestroyPCBObject(IPCB_ServerInterface server, ref IPCB_Primitive argPCBObject) => server.DestroyPCBObject(ref argPCBObject);

        public static IPCB_GeometricPolygon PCBGeometricPolygonFactory(IPCB_ServerInterface server) => server.PCBGeometricPolygonFactory();

        public static IPCB_Contour PCBContourFactory(IPCB_ServerInterface server) => server.PCBContourFactory();

        public static IPCB_ContourUtilities PCBContourUtilities(IPCB_ServerInterface server) => server.PCBContourUtilities();

        public static IPCB_ContourMaker PCBContourMaker(IPCB_ServerInterface server) => server.PCBContourMaker();

        public static IPCB_Rule PCBRuleFactory(IPCB_ServerInterface server, TRuleKind argRuleKind) => server.PCBRuleFactory(argRuleKind);

        public static IPCB_ObjectClass PCBClassFactoryByClassMember(IPCB_ServerInterface server, TClassMemberKind argClassKind) => server.PCBClassFactoryByClassMember(argClassKind);

        /// <summary>
        /// The same system options that IPCB_BoardHelper.GetState_LayerColor reads layer colours
        /// from, but taken from a server the caller supplies instead of one looked up by name.
        /// </summary>
        public static IPCB_SystemOptions GetState_SystemOptions(IPCB_ServerInterface server) => server.GetState_SystemOptions();

        public static IPCB_LibComponent CreatePCBLibComp(IPCB_ServerInterface server) => server.CreatePCBLibComp();

        public static IPCB_LayerStackupDocumentPainterView CreateLayerStackupPainter(IPCB_ServerInterface server) => server.CreateLayerStackupPainter();

        public static IPCB_ComponentPainterView CreateComponentPainter(IPCB_ServerInterface server) => server.CreateComponentPainter();

        public static IPCB_Board3DModelExporter Board3DModelExporter(IPCB_ServerInterface server) => server.Board3DModelExporter();
    }
}
