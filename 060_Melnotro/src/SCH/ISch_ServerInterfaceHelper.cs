/*
 * Static forwarders call an ISch_ServerInterface passed in: they load a library component, create
 * schematic objects through the server's factory, and find or load a schematic document. They also
 * reach the font manager, the document painter and the robot manager. Each method returns the
 * server call's result unchanged, so null results and exceptions reach the caller as they are.
 */
using Rt_Schematic;
using RT_Library;

namespace SCH
{
    public static class ISch_ServerInterfaceHelper
    {
        public static ISch_Component LoadComponent(ISch_ServerInterface server, TLibIdentifierKind argLibIdentifierKind, string argLibraryIdentifier, string argDesignItemId)
            => server.LoadComponent(argLibIdentifierKind, argLibraryIdentifier, argDesignItemId);

        public static ISch_BasicContainer SchObjectFactory(ISch_ServerInterface server, TObjectId argObjectId, TObjectCreationMode argCreationMode)
            => server.SchObjectFactory(argObjectId, argCreationMode);

        public static ISch_Document GetCurrentSchDocument(ISch_ServerInterface server) => server.GetCurrentSchDocument();

        public static ISch_Document GetSchDocumentByPath(ISch_ServerInterface server, string argPath) => server.GetSchDocumentByPath(argPath);

        public static ISch_Document LoadSchDocumentByPath(ISch_ServerInterface server, string argPath) => server.LoadSchDocumentByPath(argPath);

        public static ISch_FontManager GetState_FontManager(ISch_ServerInterface server) => server.GetState_FontManager();

        public static ISch_DocumentPainterView CreateDocumentPainter(ISch_ServerInterface server) => server.CreateDocumentPainter();

        public static ISch_RobotManager GetState_RobotManager(ISch_ServerInterface server) => server.GetState_RobotManager();
    }
}
